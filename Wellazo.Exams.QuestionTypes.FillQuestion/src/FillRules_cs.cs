using System.Xml.Serialization;

namespace Wellazo.Exams.QuestionTypes.FillQuestion.Scores {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://d.wellazo123.com/exam/FillRules.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://d.wellazo123.com/exam/FillRules.xsd", IsNullable=false)]
    public class Match {
        private Variant[] variantField;
        private Item[] itemField;
        private string[] valuesField;
        private string valueField;
        private string[] patternsField;
        private string escapeCharField;
        private string concatsField;
        private bool useVarField;
        private MatchType matchTypeField;
        private string expressionField;
        private bool ignoreCaseField;

        public Match() {
            this.useVarField = false;
            this.matchTypeField = MatchType.Full;
            this.ignoreCaseField = true;
        }

        [System.Xml.Serialization.XmlElementAttribute("Variant")]
        public Variant[] Variant {
            get {
                return this.variantField;
            }
            set {
                this.variantField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Item")]
        public Item[] Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string[] Values {
            get {
                return this.valuesField;
            }
            set {
                this.valuesField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string[] Patterns {
            get {
                return this.patternsField;
            }
            set {
                this.patternsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EscapeChar {
            get {
                return this.escapeCharField;
            }
            set {
                this.escapeCharField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Concats {
            get {
                return this.concatsField;
            }
            set {
                this.concatsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool UseVar {
            get {
                return this.useVarField;
            }
            set {
                this.useVarField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(MatchType.Full)]
        public MatchType MatchType {
            get {
                return this.matchTypeField;
            }
            set {
                this.matchTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Expression {
            get {
                return this.expressionField;
            }
            set {
                this.expressionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool IgnoreCase {
            get {
                return this.ignoreCaseField;
            }
            set {
                this.ignoreCaseField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://d.wellazo123.com/exam/FillRules.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://d.wellazo123.com/exam/FillRules.xsd", IsNullable=false)]
    public class Variant {
        private int idField;
        private bool idFieldSpecified;
        private string[] valuesField;
        private string valueField;
        private string[] patternsField;
        private string escapeCharField;
        private string concatsField;
        private bool useVarField;
        private MatchType matchTypeField;

        private string expressionField;

        private bool ignoreCaseField;

        public Variant() {
            this.useVarField = false;
            this.matchTypeField = MatchType.Full;
            this.ignoreCaseField = true;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string[] Values {
            get {
                return this.valuesField;
            }
            set {
                this.valuesField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string[] Patterns {
            get {
                return this.patternsField;
            }
            set {
                this.patternsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EscapeChar {
            get {
                return this.escapeCharField;
            }
            set {
                this.escapeCharField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Concats {
            get {
                return this.concatsField;
            }
            set {
                this.concatsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool UseVar {
            get {
                return this.useVarField;
            }
            set {
                this.useVarField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(MatchType.Full)]
        public MatchType MatchType {
            get {
                return this.matchTypeField;
            }
            set {
                this.matchTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Expression {
            get {
                return this.expressionField;
            }
            set {
                this.expressionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool IgnoreCase {
            get {
                return this.ignoreCaseField;
            }
            set {
                this.ignoreCaseField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://d.wellazo123.com/exam/FillRules.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://d.wellazo123.com/exam/FillRules.xsd", IsNullable=false)]
    public class Item {
        private Variant[] variantField;
        private Match[] matchField;
        private string msgField;
        private uint noField;
        private int weightField;

        public Item() {
            this.noField = ((uint)(0));
            this.weightField = 1;
        }

        [System.Xml.Serialization.XmlElementAttribute("Variant")]
        public Variant[] Variant {
            get {
                return this.variantField;
            }
            set {
                this.variantField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Match")]
        public Match[] Match {
            get {
                return this.matchField;
            }
            set {
                this.matchField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Msg {
            get {
                return this.msgField;
            }
            set {
                this.msgField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(typeof(uint), "0")]
        public uint No {
            get {
                return this.noField;
            }
            set {
                this.noField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(1)]
        public int Weight {
            get {
                return this.weightField;
            }
            set {
                this.weightField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://d.wellazo123.com/exam/FillRules.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://d.wellazo123.com/exam/FillRules.xsd", IsNullable=false)]
    public class Together {

        private uint[] nosField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint[] Nos {
            get {
                return this.nosField;
            }
            set {
                this.nosField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://d.wellazo123.com/exam/FillRules.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://d.wellazo123.com/exam/FillRules.xsd", IsNullable=false)]
    public class Rules {

        private Together[] togetherField;

        private Variant[] variantField;

        private object[] itemsField;

        private int scoreField;
        private bool scoreFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("Together")]
        public Together[] Together {
            get {
                return this.togetherField;
            }
            set {
                this.togetherField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Variant")]
        public Variant[] Variant {
            get {
                return this.variantField;
            }
            set {
                this.variantField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Group", typeof(Group))]
        [System.Xml.Serialization.XmlElementAttribute("Item", typeof(Item))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Score {
            get {
                return this.scoreField;
            }
            set {
                this.scoreField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScoreSpecified {
            get {
                return this.scoreFieldSpecified;
            }
            set {
                this.scoreFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://d.wellazo123.com/exam/FillRules.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://d.wellazo123.com/exam/FillRules.xsd", IsNullable=false)]
    public class Group {

        private Variant[] variantField;

        private Match[] matchField;

        private string msgField;

        private uint[] nosField;

        private uint[] weightsField;

        private bool combineValuesField;

        private GroupMatchType matchTypeField;

        public Group() {
            this.combineValuesField = true;
            this.matchTypeField = GroupMatchType.Sequence;
        }

        [System.Xml.Serialization.XmlElementAttribute("Variant")]
        public Variant[] Variant {
            get {
                return this.variantField;
            }
            set {
                this.variantField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Match")]
        public Match[] Match {
            get {
                return this.matchField;
            }
            set {
                this.matchField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Msg {
            get {
                return this.msgField;
            }
            set {
                this.msgField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint[] Nos {
            get {
                return this.nosField;
            }
            set {
                this.nosField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint[] Weights {
            get {
                return this.weightsField;
            }
            set {
                this.weightsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool CombineValues {
            get {
                return this.combineValuesField;
            }
            set {
                this.combineValuesField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Match")]
        [System.ComponentModel.DefaultValueAttribute(GroupMatchType.Sequence)]
        public GroupMatchType MatchType {
            get {
                return this.matchTypeField;
            }
            set {
                this.matchTypeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://d.wellazo123.com/exam/FillRules.xsd")]
    public enum GroupMatchType {
        OnlyOne,
        Sequence,
        Xor,
        Choice,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://d.wellazo123.com/exam/FillRules.xsd")]
    public enum MatchType {
        Full,
        Trim,
        SubOf,
        Regex,
        Wildcard,
        Custom,
    }
}
