/*
 * Base for one graded rule block: Initliaze parses the block into File, Weight, Message and Body,
 * then Score returns the points earned.
 */
using Wellazo.DesignPatterns;
using System.IO;

namespace Wellazo.Exams.Dratetra.Scores
{
    public abstract class Rule: IRule
    {
        public string BasePath { get; set; }
        public string Body { get; protected set; }
        public string Message { get; protected set; }
        public int Weight { get; protected set; }
        public string File { get; protected set; }
        public abstract bool Initliaze(string content);
        public abstract int Score();
    }
}
