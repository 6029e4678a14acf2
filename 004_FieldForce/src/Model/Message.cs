using System;

namespace FieldForce.Model
{
    /// <summary>
    /// A job as it is kept on the device, in Message\{Id}\Data.json.
    /// </summary>
    public class Message
    {
        public Guid Id { get; set; }

        public Guid ThreadId { get; set; }

        public string ConfigurationPackage { get; set; }

        public string Form { get; set; }

        public string Owner { get; set; }

        public string Sender { get; set; }

        public Imdb Imdb { get; set; } = new Imdb();

        public MessageSource MessageSource { get; set; }

        public bool DataPending { get; set; }

        public bool IsLocalOnly { get; set; }

        public bool Opened { get; set; }

        public Attachment[] Attachments { get; set; }

        /// <summary>
        /// Copies the message's own fields into its Imdb, so forms and pages can read them as
        /// values.
        /// </summary>
        public void SetProperties()
        {
            Imdb["Message.Id"] = Id.ToString();
            Imdb["Message.ThreadId"] = ThreadId.ToString();
            Imdb["Message.Form"] = Form;
            Imdb["Message.Owner"] = Owner;
            Imdb["Message.Sender"] = Sender;
            Imdb["Message.ConfigurationPackage"] = ConfigurationPackage;
            Imdb["Message.MessageSource"] = MessageSource.ToString();
        }
    }
}
