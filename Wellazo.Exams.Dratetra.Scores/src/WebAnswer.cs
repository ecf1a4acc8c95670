/*
 * Builds a mail element with send, cc, title and attach attributes and renders it as XML text;
 * XAttribute rejects a null value.
 */
using System.Xml.Linq;

namespace Wellazo.Exams.Dratetra.Scores
{
    public class WebAnswer
    {
        public void SaveSendMail(string send, string cc, string title, string attach)
        {
            var mail = new XElement("mail",
                        new XAttribute("send", send),
                        new XAttribute("cc", cc),
                      new XAttribute("title", title),
                      new XAttribute("attach", attach));
            var s = mail.ToString();
        }
    }
}
