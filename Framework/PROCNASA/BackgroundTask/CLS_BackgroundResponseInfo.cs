namespace LORVAVEX.PROCNASA.BackgroundTask
{
    public class CLS_BackgroundResponseInfo
    {
        /// <summary>What the message is for, such as "SETPROGMESSAGE" or "MENSAJEALSPLASH".</summary>
        public string StepCustom { get; set; }
        public string StrValue { get; set; }
        public string MssgGral { get; set; }
    }
}
