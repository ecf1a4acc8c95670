/*
 * Grades one file-system task line by parsing it into a WindowRuleImplement and earning Weight
 * when that implementation's Score passes. The line holds the action, its arguments and a trailing
 * integer weight, separated by spaces. A leading "*" makes the file-or-folder implementations
 * check files instead of folders.
 */
using Wellazo.DesignPatterns;
using Wellazo.Text;
using System.Linq;

namespace Wellazo.Exams.Dratetra.Scores.Windows
{
    public class WindowRule: Rule, IBridge<WindowRuleImplement>
    {
        public WindowRuleImplement Implement { get; set; }


        /// <summary>
        /// For example, "*DEL #\a.txt 2" gives action DEL, weight 2 and a DelRule on "#\a.txt". The
        /// token counts include the action and the weight, so one-argument actions need 3 tokens
        /// and two-argument actions need 4. No argument can hold a space, since the line is split
        /// on ' '.
        /// </summary>
        public override bool Initliaze(string content)
        {
            var trimText = StringHelper.TrimMultiChar(content.Trim(), ' ');
            var isFileRule = trimText.IndexOf("*") == 0;
            var args = trimText.Split(' ');
            var action = isFileRule ? args[0].Substring(1) : args[0];
            if( args.Length==1)return false;
            if (int.TryParse(args[args.Length - 1], out int w))
            {
                Weight = w;
            }
            else return false;
            switch (action.ToUpper())
            {
                case "MD":
                    if (args.Length != 3) return false;
                    Implement = new NewRule {BasePath = BasePath, IsFileRule = isFileRule};
                    return Implement.Initliaze(args[1]);
                // DEL and RECYCLED always check a file, and RD always checks a folder, whether or
                // not "*" is present.
                case "RECYCLED":
                case "DEL":
                    if(args.Length!=3)return false;
                    Implement = new DelRule {BasePath=BasePath,IsFileRule=true};
                    return Implement.Initliaze(args[1]);
                case "MOVE":
                case "REN":
                    if(args.Length!=4)return false;
                    Implement = new MoveRule {BasePath=BasePath,IsFileRule=isFileRule};
                    return Implement.Initliaze(args[1],args[2]);
                case "COPY":
                    if(args.Length!=4)return false;
                    Implement = new CopyRule() {BasePath=BasePath,IsFileRule=isFileRule };
                    return Implement.Initliaze(args[1],args[2]);
                case "ATTRIB":
                    if (args.Length < 4) return false;
                    Implement = new AttributeRule() { BasePath=BasePath,IsFileRule=isFileRule};
                    // Passes the path and the attribute tokens, dropping the action and the
                    // weight.
                    return Implement.Initliaze(args.Skip(1).Take(args.Length - 2).ToArray());
                case "RD":
                    if(args.Length!=3)return false;
                    Implement = new DelRule {BasePath=BasePath,IsFileRule=false};
                    return Implement.Initliaze(args[1]);
                case "FILECONTENT":
                    if (args.Length != 4) return false;
                    Implement = new ContentRule {BasePath=BasePath};
                    return Implement.Initliaze(args[1], args[2]);
                default:
                    // Any other action is a shortcut check. The first token, minus its first char,
                    // must split into exactly two '|' parts, with "|*" read as "|", and LinkRule
                    // checks the first part.
                    if(args[0][0]!='^'&&args.Length!=2)return false;
                    var files = args[0].Substring(1).Replace("|*","|").Split('|');
                    if(files.Length!=2)return false;
                    Implement = new LinkRule {BasePath=BasePath};
                    Implement.Initliaze(files);
                    return true;
            }
        }

        public override int Score()
        {
            // Initliaze must have set Implement, because its Message is copied even when scoring
            // fails.
            int score = Implement != null&& Implement.Score()?
                Weight:0;
            Message = Implement.Message;
            return score;
        }

    }
}
