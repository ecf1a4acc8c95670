/*
 * Describes a paper for XmlSerializer: a paper root holds question kinds, each with name and id
 * attributes and its own questions, and each question has id, score, mark and answer attributes.
 * Code works with the interface-typed Questions, while the serializer reads and writes the
 * concrete QuestionList that wraps it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System;

namespace Wellazo.Exams.DataAccess
{
    [XmlRoot("paper")]
    public class PaperXml
    {
        /// <summary>
        /// Each kind is written as an element in the questionType wrapper, and the list starts
        /// empty.
        /// </summary>
        [XmlArray("questionType", IsNullable = false)]
        public List<QuestionTypeXml> QuestionTypes { get; set; } = new List<QuestionTypeXml>();

        public class QuestionTypeXml
        {
            [XmlAttribute("name")]
            public string Name { get; set; }

            [XmlAttribute("id")]
            public Guid Id { get; set; }

            [XmlIgnore]
            public IList<QuestionTypeXml.Question> Questions { get; set; }

            [XmlArray("question", IsNullable = false)]
            public List<QuestionTypeXml.Question> QuestionList
            {
                // A null Questions gives null, so no question wrapper element is written; a
                // collection that is not a List is copied, so changes to the returned list do not
                // reach Questions.
                get => Questions == null ? null : Questions as List<QuestionTypeXml.Question> ?? new List<QuestionTypeXml.Question>(Questions);
                // The list itself is stored, so the getter then returns that same object.
                set => Questions = value;
            }

            public class Question
            {
                [XmlAttribute("id")]
                public Guid Id { get; set; }

                [XmlAttribute("score")]
                public int Score { get; set; }

                /// <summary>
                /// Mark is written as an attribute, as true or false.
                /// </summary>
                [XmlAttribute("mark")]
                public bool Mark { get; set; }

                [XmlAttribute("answer")]
                public string Answer { get; set; }
            }
        }
    }
}
