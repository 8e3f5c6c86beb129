namespace LORVAVEX.PROCNASA.BusinessLayer
{
    /// <summary>The answer a job gives to whoever started it.</summary>
    public class CLS_ServerZeroClient
    {
        public class Response
        {
            public bool OK { get; set; }
            public string Description { get; set; }
            public string Data { get; set; }
        }
    }
}
