namespace BelleRio
{
    /// <summary>
    /// Klasa do obsługi operacji na node.js
    /// </summary>
    internal class NodeJS
    {
        private int m_portNumber = DEFAULT_PORT;
        private System.Diagnostics.Process m_process = null;
        NODE_JS_STATUS m_status = NODE_JS_STATUS.IDLE;
        private System.Threading.Thread m_thread;
        private string m_appPath = string.Empty;
        private mainForm m_parent = null;

        /// <summary>
        /// Domyślny port na którym jest startowany Node.js
        /// </summary>
        public const int DEFAULT_PORT = 8080;

        /// <summary>
        /// Statusy operacji na serwerze 
        /// </summary>
        private enum NODE_JS_STATUS
        {
            /// <summary>
            /// Spoczynek
            /// </summary>
            IDLE = 0,
            /// <summary>
            /// Wystartuj serwer
            /// </summary>
            START_SERVER = 1,
            /// <summary>
            /// Oczekuj na odpowiedź
            /// </summary>
            WAIT_FOR_ANSWER = 2,
            /// <summary>
            /// Port podłączony
            /// </summary>
            PORT_CONNECTED = 3,
            /// <summary>
            /// Port zajęty
            /// </summary>
            PORT_OCCUPIED = 4
        };

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="portNumber">Numer portu do startu</param>
        /// <param name="appPath">Ścieżka do aplikacji</param>
        /// <param name="parent">Okno klasy mainForm odpowiedzialne za zarządzanie</param>
        public NodeJS(int portNumber, string appPath, mainForm parent)
        {
            this.m_portNumber = portNumber;
            this.m_appPath = appPath;
            this.m_parent = parent;
        }

        /// <summary>
        /// Funkcja do startu serwera
        /// </summary>
        public void startServer()
        {
            if (m_status == NODE_JS_STATUS.IDLE)
            {
                m_thread = new System.Threading.Thread(nodeJsOperate);
                m_thread.Start();
            }
        }

        /// <summary>
        /// Funkcja do przejścia przez całą procedurę odpowiedzi
        /// </summary>
        private void nodeJsOperate()
        {
            while (true)
            {
                switch (m_status)
                {
                    case NODE_JS_STATUS.IDLE:
                        m_status = NODE_JS_STATUS.START_SERVER;
                        break;
                    case NODE_JS_STATUS.START_SERVER:
                        nodeJsStartServer();
                        break;
                    case NODE_JS_STATUS.PORT_CONNECTED:
                        if (m_thread.IsAlive)
                        {
                            m_thread.Abort();
                        }
                        break;
                    case NODE_JS_STATUS.PORT_OCCUPIED:
                        m_portNumber++;
                        m_status = NODE_JS_STATUS.START_SERVER;
                        break;
                }
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Zabicie procesu serwera
        /// </summary>
        public void killServer()
        {
            if (m_thread != null)
            {
                if (m_thread.IsAlive)
                {
                    m_thread.Abort();
                }
            }
            switch (m_status)
            {
                case NODE_JS_STATUS.WAIT_FOR_ANSWER:
                    if (m_process != null)
                    {
                        if (!m_process.HasExited)
                        {
                            m_process.Kill();
                        }
                    }
                    m_status = NODE_JS_STATUS.IDLE;
                    break;
                case NODE_JS_STATUS.PORT_CONNECTED:
                    if (m_process != null)
                    {
                        if (!m_process.HasExited)
                        {
                            m_process.Kill();
                        }
                    }
                    m_status = NODE_JS_STATUS.IDLE;
                    break;
                case NODE_JS_STATUS.PORT_OCCUPIED:
                    if (m_process != null)
                    {
                        if (!m_process.HasExited)
                        {
                            m_process.Kill();
                        }
                    }
                    m_status = NODE_JS_STATUS.IDLE;
                    break;
            }
        }

        /// <summary>
        /// Funkcja do startu nodeJS 
        /// </summary>
        private void nodeJsStartServer()
        {
            m_process = new System.Diagnostics.Process();
            m_process.StartInfo.WorkingDirectory = System.IO.Path.Combine(m_appPath, "Cesium");
            m_process.StartInfo.FileName = "node";
            m_process.StartInfo.Arguments = "server.js --port " + m_portNumber;
            m_process.StartInfo.CreateNoWindow = true;
            m_process.StartInfo.UseShellExecute = false;
            m_process.StartInfo.RedirectStandardOutput = true;
            m_process.StartInfo.RedirectStandardError = true;
            m_process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            m_process.OutputDataReceived += new System.Diagnostics.DataReceivedEventHandler(processOutputDataReceived);

            m_process.Start();
            m_status = NODE_JS_STATUS.WAIT_FOR_ANSWER;
            m_process.BeginOutputReadLine();
        }


        /// <summary>
        /// Funkcja odpowiedzialna za czytanie wyjścia konsoli
        /// </summary>
        /// <param name="sendingProcess"></param>
        /// <param name="outLine"></param>
        private void processOutputDataReceived(object sendingProcess, System.Diagnostics.DataReceivedEventArgs outLine)
        {
            if (!string.IsNullOrEmpty(outLine.Data) && m_status == NODE_JS_STATUS.WAIT_FOR_ANSWER)
            {
                // Port został poprawnie podłączony
                if (outLine.Data.Contains("Connect to"))
                {
                    m_status = NODE_JS_STATUS.PORT_CONNECTED;
                    m_parent.refreshWebPageFromAnotherThread();
                }
                // Port został zajęty
                else if (outLine.Data.Contains("Error"))
                {
                    m_status = NODE_JS_STATUS.PORT_OCCUPIED;
                }
            }
        }

        /// <summary>
        /// Numer portu serwera
        /// </summary>
        public int PortNumber
        {
            get { return m_portNumber; }
        }
    }
}
