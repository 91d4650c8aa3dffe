/*
 * Holds one export agent's settings as seven string values, each exposed through a read-write
 * property with no checks or conversion. Every field starts as an empty string, so unset values
 * read back as empty rather than null.
 */
namespace ScanBurstPlus
{
    class ExportAgent
    {
        private string _AgentName = string.Empty;
        private string _AgentType = string.Empty;
        private string _AgentCreateDate = string.Empty;
        /// <summary>
        /// The enabled flag and creation date are kept as plain strings, so callers must parse and
        /// format them themselves; the class never interprets any of its values.
        /// </summary>
        private string _AgentEnabled = string.Empty;
        private string _AgentData1 = string.Empty;
        private string _AgentData2 = string.Empty;
        private string _AgentData3 = string.Empty;
        public string AgentName
        {
            get { return _AgentName; }
            set { _AgentName = value; }
        }
        public string AgentType
        {
            get { return _AgentType; }
            set { _AgentType = value; }
        }
        public string AgentCreateDate
        {
            get { return _AgentCreateDate; }
            set { _AgentCreateDate = value; }
        }
        public string AgentEnabled
        {
            get { return _AgentEnabled; }
            set { _AgentEnabled = value; }
        }
        public string AgentData1
        {
            get { return _AgentData1; }
            set { _AgentData1 = value; }
        }
        public string AgentData2
        {
            get { return _AgentData2; }
            set { _AgentData2 = value; }
        }
        public string AgentData3
        {
            get { return _AgentData3; }
            set { _AgentData3 = value; }
        }
    }
}
