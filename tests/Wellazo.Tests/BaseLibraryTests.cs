using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Wellazo;
using Wellazo.Algorithms;
using Wellazo.Attributes;
using Wellazo.Algorithms.Sorters;
using Wellazo.Collections.Trees;
using Wellazo.IO;
using Wellazo.Measurements;
using Wellazo.Operations.Comparisons;
using Wellazo.Text;
using Xunit;

namespace Wellazo.Tests
{
    public class TypedReadingTests
    {
        [Fact]
        public void ReadsOperatorNumberAndWordsFromRuleText()
        {
            var reader = ">= 12.5 \"a b\" end".CreateTypeReader();
            Assert.Equal(CompareOperation.GreateEqaul, reader.Read<CompareOperation>().Value);
            reader.ReadSkipChars();
            Assert.Equal(12.5, reader.Read<double>().Value);
            reader.ReadSkipChars();
            Assert.Equal("a b", reader.ReadWord(" ").Value);
            reader.ReadSkipChars();
            Assert.Equal("end", reader.ReadAllString().Value);
        }

        [Fact]
        public void FlagsEnumCombinesEveryMatchedText()
        {
            var read = "~#abc".CreateTypeReader().Read<StringCompareMethod>();
            Assert.Equal(StringCompareMethod.OrdinalIgnoreCase | StringCompareMethod.Trim, read.Value);
        }

        [Fact]
        public void MeasureParsesNumberAndChineseUnit()
        {
            Assert.True(Measure<MetricLinearUnit>.TryParse("25 厘米", out var m));
            Assert.Equal(MetricLinearUnit.Centimetre, m.Unit);
            Assert.Equal(0.25, m.ToUnit(MetricLinearUnit.Metre).Value, 6);
            Assert.False(Measure<MetricLinearUnit>.TryParse("厘米", out _));
        }

        [Fact]
        public void ChineseFontSizeNameReadsAsItsPointSize()
        {
            var names = Enum.GetValues(typeof(FontSizeName)).Cast<FontSizeName>().ToDictionary(o => o, o => ((Enum)o).ToString2());
            var read = "小四".CreateTypeReader().ReadEnum(names);
            Assert.True(read.ReadAny);
            Assert.Equal(12, Convert.ToDouble(((Enum)read.Value).Attribute<Wellazo.Attributes.EnumValueMapAttribute>().Value));
        }

        [Fact]
        public void ParseMatchReadsTheNumberAtTheStart()
        {
            Assert.Equal(4, Wellazo.Numberics.NumberHelper.ParseMatch("12.5kg", out var number));
            Assert.Equal(12.5, number);
            Assert.Equal(0, Wellazo.Numberics.NumberHelper.ParseMatch("kg", out number));
        }

        [Fact]
        public void SplitCommandParamtersGivesNamedValues()
        {
            var pairs = "/a:1 /b x".SplitCommandParamters();
            Assert.Equal(new[] { "a", "b", null }, pairs.Select(o => o.Name));
            Assert.Equal(new[] { "1", null, "x" }, pairs.Select(o => o.Value));
        }
    }

    public class ComparisonTests
    {
        [Theory]
        [InlineData(1.24, 1.2, 10, FloatCompareMethod.ScaleRound, true)]
        [InlineData(1.26, 1.2, 10, FloatCompareMethod.ScaleRound, false)]
        [InlineData(10.4, 10, 0.5, FloatCompareMethod.Absolute, true)]
        [InlineData(10.6, 10, 0.5, FloatCompareMethod.Absolute, false)]
        [InlineData(104, 100, 0.05, FloatCompareMethod.Relative, true)]
        [InlineData(110, 100, 0.05, FloatCompareMethod.Relative, false)]
        public void EqualWithinTolerance(double x, double y, double scale, FloatCompareMethod method, bool equal)
        {
            Assert.Equal(equal, CompareOperation.Equal.IsCompareOf(x, y, scale, method));
        }

        [Fact]
        public void OrderingOperatorsAndNulls()
        {
            Assert.True(CompareOperation.Greate.IsCompareOf(2, 1));
            Assert.False(CompareOperation.LessEqual.IsCompareOf(2, 1));
            Assert.False(CompareOperation.Greate.IsCompareOf(1, 2));
            Assert.False(CompareOperation.Less.IsCompareOf(2, 1));
            Assert.True(CompareOperation.Greate.IsCompareOf((double?)5, null, 1));
            Assert.True(CompareOperation.NotEqual.IsCompareOf((double?)null, 1, 1));
        }

        [Theory]
        [InlineData("Hello World", "hello world", StringCompareMethod.OrdinalIgnoreCase, true)]
        [InlineData("Hello World", "hello world", StringCompareMethod.Default, false)]
        [InlineData("a  b ", "a b", StringCompareMethod.RemoveMulityChar | StringCompareMethod.Trim, true)]
        [InlineData("the cat sat", "cat", StringCompareMethod.Include, true)]
        [InlineData("report2024.docx", "report*.docx", StringCompareMethod.Like, true)]
        [InlineData("abc123", @"^[a-z]+\d+$", StringCompareMethod.Regluar, true)]
        [InlineData("abc", "abd", StringCompareMethod.Not, true)]
        [InlineData("abc", "abc", StringCompareMethod.Not, false)]
        public void StringMethods(string x, string y, StringCompareMethod method, bool equal)
        {
            Assert.Equal(equal, CompareOperation.Equal.IsCompareOf(x, y, method));
        }

        [Fact]
        public void RemoveCharDropsTheGivenCharacters()
        {
            Assert.True(CompareOperation.Equal.IsCompareOf("a-b-c", "abc", StringCompareMethod.RemoveChar, "-"));
        }

        [Fact]
        public void MeasuresCompareAcrossUnits()
        {
            var cm = new Measure<MetricLinearUnit>(250, MetricLinearUnit.Centimetre);
            var m = new Measure<MetricLinearUnit>(2.5, MetricLinearUnit.Metre);
            Assert.Equal(0, cm.CompareTo(m));
            Assert.Equal(0, cm.CompareTo(new Measure<MetricLinearUnit>(2.52, MetricLinearUnit.Metre), 5, FloatCompareMethod.Absolute));
        }
    }

    public class CollectionAndAlgorithmTests
    {
        [Fact]
        public void TreeFromParentMapHasDepthLeavesAndAncestors()
        {
            var map = new Dictionary<string, string> { ["a"] = null, ["b"] = "a", ["c"] = "a", ["d"] = "b" };
            var tree = Tree<string>.CreateFrom(map, "root");
            var nodes = tree.DepthFirstTraversal().ToList();
            Assert.Equal(new[] { "root", "a", "b", "d", "c" }, nodes.Select(o => o.Value));
            Assert.Equal(2, tree.LeafCount);
            var a = nodes[1];
            var d = nodes[3];
            Assert.True(tree.IsAncestor(a, d));
            Assert.False(tree.IsAncestor(d, a));
        }

        [Fact]
        public void BreadthFirstTraversalGoesLevelByLevel()
        {
            var map = new Dictionary<string, string> { ["a"] = null, ["e"] = null, ["b"] = "a", ["f"] = "e", ["g"] = "b" };
            var tree = Tree<string>.CreateFrom(map, "root");
            Assert.Equal(6, tree.Count);
            Assert.Equal(new[] { "root", "a", "e", "b", "f", "g" }, tree.BreadthFirstTraversal().Select(o => o.Value));
        }

        private class SameHash
        {
            public override int GetHashCode() => 1;
        }

        [Fact]
        public void AWeakDictionaryKeyDoesNotAnswerForAnotherWithItsHashCode()
        {
            SameHash first = new SameHash(), second = new SameHash();
            var dictionary = new Wellazo.Collections.WeakDictionary<SameHash, int>();
            dictionary[first] = 1;
            dictionary[second] = 2;
            Assert.False(dictionary.TryGetValue(first, out _));
            Assert.True(dictionary.TryGetValue(second, out var value) && value == 2);
            Assert.Same(second, dictionary.Keys.Single());
        }

        [Fact]
        public void InvokeDynamicReadsTheCapturedValuesOfEachCall()
        {
            foreach (var start in new[] { 1, 2 })
            {
                Assert.Equal("hello".Substring(start), Wellazo.ComponentModel.ComInvoker.InvokeDynamic("hello", s => s.Substring(start)));
            }
        }

        [Fact]
        public void RangesCountNegativeBoundsFromTheEnd()
        {
            Assert.True(IntegerRange.TryParse("4-6", out var range));
            Assert.True(range.In(6) && !range.In(7));
            Assert.True(new IntegerRange(-2, -1).In(9, 10));
            Assert.False(new Range<int>(1, 3, IntervalType.FrontClosed).In(3));
            Assert.Equal("ell", "hello".SubRange(1, -2));
        }

        [Fact]
        public void SortersAndKmpFind()
        {
            var data = new[] { 5, 3, 9, 1, 3 };
            Assert.Equal(new[] { 1, 3, 3, 5, 9 }, new SelectSorter<int>().OrderByAsc((IEnumerable<int>)data));
            Assert.Equal(new[] { 1, 3, 3, 5, 9 }, new BubbleSorter<int>().OrderByAsc((IEnumerable<int>)data));
            var copy = data.ToArray();
            new InsertSorter<int>().OrderByAsc(copy);
            Assert.Equal(new[] { 1, 3, 3, 5, 9 }, copy);
            Assert.Equal(4, "abcabaabcab".ToCharArray().IndexOfArray("baab".ToCharArray()));
            Assert.Equal(-1, "aaaa".ToCharArray().IndexOfArray("ab".ToCharArray()));
        }
    }

    public class FileAndConfigurationTests
    {
        [Fact]
        public void ExtractZipWritesEveryEntryUnderTheFolder()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            var ms = new MemoryStream();
            using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            {
                using (var w = new StreamWriter(zip.CreateEntry("sub/a.txt").Open())) w.Write("A");
                using (var w = new StreamWriter(zip.CreateEntry("b.txt").Open())) w.Write("B");
            }
            var files = ZipFileHelper.ExtractZip(ms.ToArray(), dir);
            Assert.Equal(2, files.Length);
            Assert.Equal("A", File.ReadAllText(Path.Combine(dir, "sub", "a.txt")));
            Assert.Equal("B", File.ReadAllText(Path.Combine(dir, "b.txt")));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ConfigurationSectionIsFoundByType()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(file, "<?xml version=\"1.0\"?><configuration><configSections>" +
                "<section name=\"ns\" type=\"Wellazo.Configuration.XmlNamespaceConfigurationSection, Wellazo\"/>" +
                "</configSections><ns xmlns=\"urn:rules\"/></configuration>");
            var config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(
                new System.Configuration.ExeConfigurationFileMap { ExeConfigFilename = file }, System.Configuration.ConfigurationUserLevel.None);
            var section = Wellazo.Configuration.ConfigurationManager.GetSection<Wellazo.Configuration.XmlNamespaceConfigurationSection>(config);
            Assert.Equal("urn:rules", section.XmlNamespace);
            File.Delete(file);
        }
    }
}
