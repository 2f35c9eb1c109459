using System.ServiceProcess;

namespace Setup
{
    /// <summary>
    /// Message payload passed back to the caller; holds a text, its kind and a speed value.
    /// </summary>
    class CallBackData
    {
        public string Msg { get; set; }

        public string MsgType { get; set; }

        public int CurrSpeed { get; set; }
    }
}
