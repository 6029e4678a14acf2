using System;

namespace FieldForce.Core
{
    /// <summary>
    /// Marks a build of the app sold through a store: users then log in through the store's
    /// client.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class StoreAttribute : Attribute
    {
        public StoreAttribute(string clientId, string facebookAppId)
        {
            ClientId = clientId;
            FacebookAppId = facebookAppId;
        }

        public string ClientId { get; }

        public string FacebookAppId { get; }
    }
}
