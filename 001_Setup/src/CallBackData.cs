using System.ServiceProcess;

namespace Setup
{
    /// <summary>
    /// Message payload passed back to the caller; holds a text, its kind and the progress in
    /// percent.
    /// </summary>
    class CallBackData
    {
        public string Msg { get; set; }

        public string MsgType { get; set; }

        public int CurrProgress { get; set; }
    }
}
