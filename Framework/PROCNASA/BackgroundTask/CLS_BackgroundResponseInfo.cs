using System.Data;

namespace LORVAVEX.PROCNASA.BackgroundTask
{
    public class CLS_BackgroundResponseInfo
    {
        /// <summary>What the message is for, such as "SETPROGMESSAGE" or "MENSAJEALSPLASH".</summary>
        public string StepCustom { get; set; }
        public string StrValue { get; set; }
        public string MssgGral { get; set; }
        public string MssgDet { get; set; }
        public string MssgError { get; set; }
        public int IntValue { get; set; }
        public object Obj { get; set; }
        public DataTable TableValue { get; set; }
        /// <summary>A list of results handed to the screen.</summary>
        public object ObjList { get; set; }
    }
}
