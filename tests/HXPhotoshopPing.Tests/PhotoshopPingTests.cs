using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using DraleLio;
using Xunit;

namespace HXPhotoshopPing.Tests
{
    /// <summary>
    /// Photoshop answers graded through DraleLio.QuestPing (a rule text starting with /testName),
    /// which loads HXPhotoshopPing.PhotoshopPing over the PSTEST stand-in.
    /// </summary>
    public class PhotoshopPingTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "psping-" + Guid.NewGuid().ToString("N"));

        public PhotoshopPingTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        private void Png(string name, int width, int height)
        {
            using (var bmp = new Bitmap(width, height)) bmp.Save(Path.Combine(dir, name), ImageFormat.Png);
        }

        // A PSD file: header (RGB, 8 bits, 3 channels), empty colour mode, resource and layer sections, raw image data.
        private void Psd(string name, int width, int height)
        {
            using (var w = new BinaryWriter(File.Create(Path.Combine(dir, name))))
            {
                Action<int, int> be = (v, n) => { for (int i = n - 1; i >= 0; i--) w.Write((byte)(v >> (8 * i))); };
                w.Write(new[] { (byte)'8', (byte)'B', (byte)'P', (byte)'S' });
                be(1, 2); be(0, 4); be(0, 2); be(3, 2); be(height, 4); be(width, 4); be(8, 2); be(3, 2);
                be(0, 4); be(0, 4); be(0, 4); be(0, 2);
                w.Write(new byte[width * height * 3]);
            }
        }

        private float Grade(string rule, out string showErr)
        {
            var q = new QuestPing { TestPath = dir, GetTotalScore = 10, AnsCont = rule };
            var score = q.Ping();
            showErr = q.ShowErr;
            return score;
        }

        [Fact]
        public void AnImageGradesThroughQuestPing()
        {
            Png("pic.png", 64, 48);
            Assert.Equal(10, Grade("/testName pic.png\r\n<<\r\n/Width [64 5]\r\n/Height [48 5]\r\n>>\r\n", out var err));
            Assert.Equal("", err);
            Assert.Equal(5, Grade("/testName pic.png\r\n<<\r\n/Width [64 5]\r\n/Height [40 5]\r\n>>\r\n", out err));
            Assert.Equal("错误1：高度应为40，实际为48\r\n", err);
        }

        [Fact]
        public void TheRuleTextGivesScoresNestingAndDataClauses()
        {
            Psd("pic.psd", 4, 2);
            // short key /Id; a _Data clause whose score stands on the next line; an effect with a
            // nested clause; a last line, which is not read (its 99 points do not count)
            var rule = "/testName pic.psd\r\n<<\r\n/Id 7\r\n/Mode [RGB 2]\r\n/Layer_Data text\r\n/Score 4\r\n" +
                       "/DropShadow on\r\n<<\r\n/Distance [5 4]\r\n>>\r\n>>\r\n/Width [4 99]";
            Assert.Equal(2, Grade(rule, out var err));
            Assert.Equal("错误1：无法检查Score\r\n错误2：【on】无法检查Distance\r\n", err);
        }

        [Fact]
        public void FileProblemsAndLibraryErrorsAreReported()
        {
            Assert.Equal(0, Grade("/testName none.png\r\n/Width [1 1]\r\n", out var err));
            Assert.Equal("评分目标文件‘none.png’不存在。\r\n", err);

            File.WriteAllText(Path.Combine(dir, "empty.png"), "");
            Assert.Equal(0, Grade("/testName empty.png\r\n/Width [1 1]\r\n", out err));
            Assert.Equal("评分目标文件‘empty.png’大小为0。", err);

            File.WriteAllText(Path.Combine(dir, "text.png"), "not an image");
            Assert.Equal(-1, Grade("/testName text.png\r\n<<\r\n/Width [1 1]\r\n>>\r\n", out err));
            Assert.Equal("文件格式不匹配", err);

            // a stray space in the saved name is tolerated
            Png("shot .png", 8, 8);
            Assert.Equal(10, Grade("/testName shot.png\r\n<<\r\n/Width [8 1]\r\n>>\r\n", out err));
        }
    }
}
