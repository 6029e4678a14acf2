namespace FieldForce.Managers
{
    using System;

    using FieldForce.Core;

    /// <summary>
    /// The sync-connect session this device is connected to: its id, and whether it is connected.
    /// The SyncConnect page shows it and changes it.
    /// </summary>
    public class SyncConnectManager : NotifyBase
    {
        private bool isSyncConnectConnected;
        private string sessionId;

        public bool IsSyncConnectConnected
        {
            get => this.isSyncConnectConnected;
            private set => this.SetProperty(ref this.isSyncConnectConnected, value);
        }

        public string SessionId
        {
            get => this.sessionId;
            private set => this.SetProperty(ref this.sessionId, value);
        }

        /// <summary>
        /// Connects to the session with this id.
        /// </summary>
        public void Connect(string id)
        {
            this.SessionId = id;
            this.IsSyncConnectConnected = true;
        }

        /// <summary>
        /// Connects to a new session, whose id others connect with.
        /// </summary>
        public void CreateSession()
        {
            this.Connect(Guid.NewGuid().ToString());
        }

        public void Disconnect()
        {
            this.IsSyncConnectConnected = false;
            this.SessionId = null;
        }
    }
}
