/*
 * Connects to one of a list of server URIs on a background thread and relays the connection's
 * events to subscribers. Start launches Connect on a new thread, and Connect builds a connection
 * object matching the URI scheme, hooks OnConnectionEvent to it and opens it. When an event
 * reports one particular state, OnConnectionEvent records the status, then either retries the same
 * server while a counter stays below its limit or moves to the next server, and restarts through
 * Start. In both of its branches the event is forwarded through ConnectionChanged.
 */
namespace A {
    using System;
    using System.Threading;
    
    #region Mutex
    
        /// <summary> Classe mutex de l'application.
        /// </summary>
        class ServerMutex
        {
            #region Events / Handlers personnalisés
            //Handlers////////////////////////////////////////////////////////////////////////
            
                public delegate void ConnectionEventHandler(C sender, W e);
                
            //Events/////////////////////////////////////////////////////////////////////////
            
                public event ConnectionEventHandler ConnectionChanged;
                
            #endregion Events / Handlers personnalisés
            #region Déclaration variables

            /// <summary>
            /// Replaced on each Connect; the counter properties and StatusEquals read whichever
            /// connection is current.
            /// </summary>
            private C connection = null;
            string[] servers = null;
            /// <summary>
            /// Position in servers of the URI the next Connect uses; after Initialize it only
            /// increases.
            /// </summary>
            int serverIndex = 0;

            int reconnectDelay;
            int maxReconnectDelay;
            TC channelType;
            V status;
            string statusMessage;
            #endregion

            public ServerMutex(string server)
            {
                this.reconnectDelay = AE.C(4548);
                this.maxReconnectDelay = AE.C(4552);
                Initialize(new string[] { server });
            }

            //Constructeur
            public ServerMutex(string[] servers)
            {
                this.reconnectDelay = AE.C(4564);
                this.maxReconnectDelay = AE.C(4568);
                Initialize(servers);
            }

            #region get / set
            public V Status
            {
                get { return this.status; }
            }
            public string StatusMessage
            {
                get { return this.statusMessage; }
            }
            public long FirstCounter
            {
                get
                {
                    // Before any connection exists, a fixed fallback is returned instead of
                    // reading the connection.
                    if (this.connection == null) return AE.C(4484);
                    return this.connection.U;
                }
            }
            public long SecondCounter
            {
                get
                {
                    if (this.connection == null) return AE.C(4488);
                    return this.connection.T;
                }
            }
            public TC ChannelType
            {
                get { return this.channelType; }
            }

            #endregion

            public bool StatusEquals(string value)
            {
                // Requires a connection and a non-null value; called before Connect has assigned a
                // connection on its thread, this throws NullReferenceException.
                return string.Equals(this.connection.UB.ToString(), value.ToString());
            }

            private void Initialize(string[] servers)
            {
                this.servers = servers;
                this.serverIndex = AE.C(4492);
            }

            public void Start()
            {
                try
                {
                    // Connect runs on its own thread, so its exceptions surface there; this catch
                    // only sees failures in creating or starting the thread, rethrowing GB as is
                    // and wrapping anything else.
                    Thread thread = new Thread(new ThreadStart(this.Connect));
                    thread.Start();
                }
                catch (Exception e)
                {
                    if (e.GetType() == typeof(GB))
                    {
                        throw;
                    }
                    throw new GB("", this.servers[this.serverIndex], AE.C(4496), (V)AE.C(4500), e.Message);
                }
            }

            public void Stop()
            {
                return;
            }

            //Méthode gérant la reconnexion au serveur
            private void Connect()
            {
                string uri = "";
                try
                {
                    uri = this.servers[this.serverIndex];

                    //Détection du protocole et mise en place du channel
                    Uri url = new Uri(uri);
                    string scheme = url.Scheme;
                    // The scheme picks the connection class and channel type; the second and third
                    // schemes both produce DD with the same channel type, and any other scheme
                    // throws.
                    if (scheme != null && string.Equals(scheme, ZD.B(742)))
                    {
                        this.channelType = (TC)AE.C(4504);
                        this.connection = new N(url);
                    }
                    else if (scheme != null && string.Equals(scheme, ZD.B(10528)))
                    {
                        this.channelType = (TC)AE.C(4508);
                        this.connection = new DD(url);
                    }
                    else if (scheme != null && string.Equals(scheme, ZD.B(10537)))
                    {
                        this.channelType = (TC)AE.C(4508);
                        this.connection = new DD(url);
                    }
                    else
                    {
                        // This GB is caught below and rewrapped; the null-conditional reads fall
                        // back to defaults or the exception message when no connection has been
                        // assigned.
                        throw new GB("", uri, this.connection?.VB, this.connection?.UB ?? (V)AE.C(4500), ZD.B(10548));
                    }
                    // The handler is attached before SB opens the connection, so events raised
                    // during the attempt already reach OnConnectionEvent.
                    this.connection.D += new C.B(OnConnectionEvent);

                    //On connecte sur le serveur
                    this.connection.SB();
                }
                catch (Exception e)
                {
                    //Gestion des erreurs liées à la reconnexion.
                    throw new GB("", uri, this.connection?.VB, this.connection?.UB ?? (V)AE.C(4500), this.connection?.XB ?? e.Message);
                }
            }


            //Méthode appelée lors d'un évènement de connexion au serveur
            private void OnConnectionEvent(C sender, W e)
            {
                if ((int)sender.UB == AE.C(4512))
                {
                    this.status = sender.UB;
                    this.statusMessage = sender.XB;
                    if ((int)this.status != AE.C(4516))
                    {
                        // The first branch keeps the same server and raises the delay counter
                        // while it is below maxReconnectDelay; the second moves to the next server
                        // and resets the counter; if neither applies, the flag keeps its initial
                        // value.
                        bool retry = (byte)AE.C(4520) != 0;
                        //On choisit le prochain serveur
                        if (this.reconnectDelay < this.maxReconnectDelay)
                        {
                            this.reconnectDelay = this.reconnectDelay + AE.C(4524);
                            retry = (byte)AE.C(4528) != 0;
                        }
                        else if (this.serverIndex < this.servers.Length - AE.C(4532))
                        {
                            this.serverIndex = this.serverIndex + AE.C(4536);
                            this.reconnectDelay = AE.C(4540);
                            retry = (byte)AE.C(4544) != 0;
                        }
                        // Start returns as soon as the new thread is launched, so the event is
                        // forwarded below without waiting for the reconnect.
                        if (retry)
                        {
                            //On relance la méthode
                            Start();
                        }
                    }
                    //on "dispatch" l'event
                    ConnectionChanged?.Invoke(sender, e);
                }
                else
                {
                    //On "dispatch" l'event
                    ConnectionChanged?.Invoke(sender, e);
                    return;
                }
            }            
        }
    #endregion
}
