/*
 * Converts objects from the aliased Model namespace into same-named types resolved through this
 * file's imports by copying their properties one by one. Message and ConfigurationPackage reuse
 * the BinaryFile conversion for their nested files, and collections that are null in the source
 * come out as empty arrays.
 */
using FormsService.Rest.Model;
using System.Linq;

namespace FieldForce.Comms
{
    using Model = FormsService.Model;

    public static class FormsServiceExtensions
    {
        /// <summary>
        /// Calling any of these on a null source throws NullReferenceException at the first
        /// property read, because each body reads members without a null check.
        /// </summary>
        public static ResetRequest AsLocal(this Model.ResetRequest resetRequest)
            => new ResetRequest
            {
                Id = resetRequest.Id,
                RequestText = resetRequest.RequestText,
                ResponseText = resetRequest.ResponseText,
                Granted = resetRequest.Granted
            };
        public static MessageHeader AsLocal(this Model.MessageHeader messageHeader)
            => new MessageHeader
            {
                Id = messageHeader.Id,
                ThreadId = messageHeader.ThreadId,
                Owner = messageHeader.Owner,
                Sender = messageHeader.Sender,
                Form = messageHeader.Form,
                Version = messageHeader.Version,
                Properties = messageHeader.Properties
            };

        /// <summary>
        /// The source's attachments are converted eagerly with ToArray. A null source list gives an
        /// empty array instead of null. A null element inside the list still throws when
        /// BinaryFile.AsLocal reads it.
        /// </summary>
        public static Message AsLocal(this Model.Message message)
            => new Message
            {
                Id = message.Id,
                ThreadId = message.ThreadId,
                Owner = message.Owner,
                Sender = message.Sender,
                Form = message.Form,
                Version = message.Version,
                Properties = message.Properties,
                Imdb = message.Imdb,
                Attachments = message.Attachments?.Select(a => a.AsLocal()).ToArray() ?? new BinaryFile[0]
            };

        /// <summary>
        /// A null Roles list becomes an empty array, so callers can enumerate roles without a null
        /// check. Configuration is assigned as it is.
        /// </summary>
        public static User AsLocal(this Model.User user)
            => new User
            {
                Id = user.Id,
                Name = user.Name,
                Username = user.Username,
                Configuration = user.Configuration,
                Roles = user.Roles ?? new string[0]
            };

        /// <summary>
        /// This works like the attachment handling in Message: a null ConfigurationItems list gives
        /// an empty BinaryFile array, and three source items give three converted entries.
        /// </summary>
        public static ConfigurationPackage AsLocal(this Model.ConfigurationPackage configurationPackage)
            => new ConfigurationPackage
            {
                Id = configurationPackage.Id,
                Description = configurationPackage.Description,
                Created = configurationPackage.Created,
                ConfigurationItems = configurationPackage.ConfigurationItems?.Select(ci => ci.AsLocal()).ToArray() ?? new BinaryFile[0]
            };

        public static BinaryFile AsLocal(this Model.BinaryFile binaryFile)
            => new BinaryFile
            {
                Id = binaryFile.Id,
                LocalPath = binaryFile.LocalPath,
                Checksum = binaryFile.Checksum,
                IsZipped = binaryFile.IsZipped,
                Size = binaryFile.Size,
                IsMultipleFile = binaryFile.IsMultipleFile
            };

        public static BinaryTransfer AsLocal(this Model.BinaryTransfer binaryTransfer)
            => new BinaryTransfer
            {
                Id = binaryTransfer.Id,
                BlockCount = binaryTransfer.BlockCount,
                IsReady = binaryTransfer.IsReady
            };
    }
}
