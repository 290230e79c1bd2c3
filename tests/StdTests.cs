using System;
using System.IO;
using Printf;
using Xunit;

namespace MyExplorer.Tests {
    public class StdTests {
        [Fact]
        public void SprintfConvertsWithFlags() {
            Assert.Equal("[   42][42   ][00042][042][ff][FF][A][x]",
                std.sprintf("[%5d][%-5d][%05d][%.3d][%x][%X][%c][%s]", 42, 42, 42, 42, 255, 255, 'A', "x"));
            Assert.Equal("100% y7", std.sprintf("%d%% %y%d", 100, 7));
            // Negative values print unsigned in 32 bits; zero fill keeps a given precision.
            Assert.Equal("[ffffffff][4294967295][   42]", std.sprintf("[%x][%u][%05.0f]", -1, -1, 42.0));
        }

        [Fact]
        public void SprintfArgumentRules() {
            // Past the arguments nothing prints; a failed conversion prints nothing but uses its argument.
            Assert.Equal("1-", std.sprintf("%d-%d", 1));
            Assert.Equal("|x", std.sprintf("%d|%s", "abc", "x"));
            Assert.Equal("ab", std.sprintf("ab%5", 1));
        }

        [Fact]
        public void PrintfAndPutsWriteToConsole() {
            TextWriter old = Console.Out;
            StringWriter w = new StringWriter();
            Console.SetOut(w);
            try {
                std.printf("%d個", 3);
                std.puts("ok");
            } finally {
                Console.SetOut(old);
            }
            Assert.Equal("3個ok" + Environment.NewLine, w.ToString());
        }
    }
}
