/*
 * Data holder for one game server entry, filled from the server-list JSON by matching property
 * names.
 */
namespace JiangHu
{
    public class JsonServerInfo
    {
        public int Id
        {
            get; set;
        }
        public string Ip
        {
            get; set;
        }
        public string DoMain
        {
            get; set;
        }
        public string TcpPort
        {
            get; set;
        }
        public string Name
        {
            get; set;
        }
        public override string ToString()
        {
            return "id: " + Id + " :" + Name;
        }

        /// <summary>
        /// 备用
        /// </summary>
        public int Status { get; set; }

        public int GetPort()
        {
            int iPort = 0;
            // A port text that fails to parse, or is null, yields 0; "8080" yields 8080.
            int.TryParse(TcpPort, out iPort);
            return iPort;
        }
    }
}
