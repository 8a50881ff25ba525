/*
 * Holds the parts of one message as plain fields. Each one starts non-null, with empty strings and
 * normal priority.
 */
namespace Norsalia.ManageOne
{
    /// <summary>
    /// 待发送的邮件：发件人、收件人、主题、正文和优先级，由 Tools.SendMail 发出。
    /// </summary>
    public class Mail
    {
        public string From = "";
        public string To = "";
        public string RecipientName = "";
        public string Subject = "";
        public string Body = "";
        public MailPriority Priority = MailPriority.Normal;
    }
}
