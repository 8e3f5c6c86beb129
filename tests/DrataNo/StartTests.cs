using DrataNo.Classes;
using LORVAVEX.PROCNASA.BusinessLayer;
using Xunit;

namespace Tests.DrataNo
{
    /// <summary>DrataNo's start: an option opens the screen of that name, if there is one.</summary>
    public sealed class StartTests
    {
        [Fact]
        public void AnOptionThatNamesNoScreenEndsInItsMessage()
        {
            using (var standIn = new StandIn())
            {
                var response = (CLS_ServerZeroClient.Response)new CLS_Execute().ExecuteOption(null, "usr pwd xGRC999999", standIn.Start.Path);

                Assert.False(response.OK);
                Assert.Equal("La opción especificada [xGRC999999] no existe", response.Description);
            }
        }
    }
}
