using System.IO;
using Xunit;

// The typed reader keeps its parsers in one static table that rule parsing fills.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Scores.Tests
{
    public class ScoreTests
    {
        static decimal Grade(string rule, string dir, decimal total, out string msg)
            => new DocScore().Grade(rule.Replace("\n", "\r\n"), dir, total, out msg);

        const string WordRule = @"#B
Contains|a.docx|1|E1“成绩”段落不足|成绩|>=2
#E
#B
RunText|a.docx|1|E2第1段没有“成绩单”|1|成绩单|=1
#E
#B
Gap|a.docx|1|E3两段不相邻|张三|李四|=1
#E
#B
Table|a.docx|1|E4表格内容错|1
姓名|成绩
张三|90
#E
#B
Para|a.docx|1|E5标题格式错|1
B=1
C=255,0,0
SA>=12磅
#E
#B
Spacing|a.docx|1|E6段后间距错|1|=12磅
#E
#B
Effect|a.docx|1|E7图片效果错
OS=Bottom
S3=Circle
SC=PerspectiveFront
#E";

        [Fact]
        public void WordChecksOfEveryAppointerKindScoreTheAnswer()
        {
            var dir = Docs.NewFolder();
            Docs.Word(dir);
            Assert.Equal(7m, Grade(WordRule, dir, 7, out var msg));
            for (int i = 1; i <= 7; i++) { Assert.DoesNotContain("E" + i, msg); }

            var plain = Docs.NewFolder();
            Docs.Word(plain, full: false);
            Assert.Equal(0m, Grade(WordRule, plain, 7, out msg));
            for (int i = 1; i <= 7; i++) { Assert.Contains("E" + i, msg); }
        }

        [Theory]
        [InlineData(">11磅", true)]
        [InlineData(">12磅", false)]
        [InlineData(">=12磅", true)]
        [InlineData("<13磅", true)]
        [InlineData("<=11磅", false)]
        [InlineData("=12", true)]
        [InlineData("<>12磅", false)]
        [InlineData("!=11磅", true)]
        public void MeasureConditionsUseEachCompareOperator(string condition, bool pass)
        {
            var dir = Docs.NewFolder();
            Docs.Word(dir);
            Assert.Equal(pass ? 10m : 0m, Grade("#B\nSpacing|a.docx|1|间距错|1|" + condition + "\n#E", dir, 10, out _));
        }

        [Fact]
        public void EffectItemsFailWhenTheShapeDiffers()
        {
            var dir = Docs.NewFolder();
            Docs.Word(dir);
            var rule = "#B\nEffect|a.docx|1|阴影错\nOS=Top\n#E\n#B\nEffect|a.docx|1|棱台错\nS3=Angle\n#E\n#B\nEffect|a.docx|1|相机错\nSC=OrthographicFront\n#E\n#B\nEffect|a.docx|1|全对\nOS=Bottom\n#E";
            Assert.Equal(1m, Grade(rule, dir, 4, out var msg));
            Assert.Contains("阴影错", msg);
            Assert.Contains("棱台错", msg);
            Assert.Contains("相机错", msg);
            Assert.DoesNotContain("全对", msg);
        }

        [Fact]
        public void ExcelTableStyleAndCellRanges()
        {
            var dir = Docs.NewFolder();
            Docs.Excel(dir);
            var rule = @"#B
TabStyle|b.xlsx|1|T1样式错|a1:b3
T=TableStyleMedium2
RS=1
FC=0
BF=1
#E
#B
TabStyle|b.xlsx|1|T2应有首列|A1:B3
FC=1
#E
#B
TabStyle|b.xlsx|1|T3区域错|A1:B4
#E
#B
Header|b.xlsx|1|T4表头错|A1:B1
姓名|成绩
#E
#B
Cells|b.xlsx|1|T5成绩非数字
B2:B3
#E
#B
Cells|b.xlsx|1|T6姓名非数字
A2:A3
#E";
            Assert.Equal(3m, Grade(rule, dir, 6, out var msg));
            Assert.DoesNotContain("T1", msg);
            Assert.Contains("T2", msg);
            Assert.Contains("T3", msg);
            Assert.DoesNotContain("T4", msg);
            Assert.DoesNotContain("T5", msg);
            Assert.Contains("T6", msg);
        }

        [Fact]
        public void GroupsAndExpressionsOverNonScoringChecks()
        {
            var dir = Docs.NewFolder();
            Docs.Word(dir);
            var rule = @"#MAX
#B
Contains|a.docx|2|没有王五|王五|>=1
#E
#B
Contains|a.docx|2|没有张三|张三|>=1
#E
#ENDMAX
#B@1
Contains|a.docx|0|x|李四|>=1
#E
#B@2
Contains|a.docx|0|x|赵六|>=1
#E
##1|2#1#或
##1&~2#1#且非
##1&2#1#且
##(2|1)&~2#1#括号";
            // Group 2 of 2, expressions 1 + 1 + 0 + 1 of 4: 5 of 6 weight.
            Assert.Equal(10m, Grade(rule, dir, 12, out var msg));
            Assert.Contains("没有王五", msg);
        }

        [Fact]
        public void ErrorsReportTheResourceMessages()
        {
            var dir = Docs.NewFolder();
            Docs.Word(dir);
            var score = new DocScore();
            Assert.Equal(0m, score.Grade("#B\nContains|a.docx|1|x|成绩|>=1\n#E", Path.Combine(dir, "none"), 10, out _));
            Assert.Contains("目录不存在", score.Message);

            score = new DocScore();
            Assert.Equal(0m, score.Grade("", dir, 10, out _));
            Assert.Contains("没有发现有效规则文本", score.Message);

            score = new DocScore();
            Assert.Equal(0m, score.Grade("#B\r\n#B\r\n#E\r\n#E", dir, 10, out _));
            Assert.Contains("评分块起始块必须闭合", score.Message);
            Assert.Contains("评分块结束块必须闭合", score.Message);

            Assert.Equal(0m, Grade("\n", dir, 10, out var msg));
            Assert.Contains("没有任何有效的规则可供评分", msg);

            Assert.Equal(0m, Grade("#B\nContains|c.docx|1|x|成绩|>=1\n#E\n#B\nNope|a.docx|1|y\n#E", dir, 10, out msg));
            Assert.Contains("c.docx:目标文件不存在", msg);
            Assert.Contains("不存在的规则", msg);
        }
    }
}
