/*
 * These xUnit tests fix the observable behaviour of the MVP helpers: file create, read and delete,
 * the generic list and array helpers, console display, the keyless and keyed ciphers, time
 * conversion and waiting, and launching an executable. The cipher expectations are traced by hand,
 * so they record the shift rules directly. The display test restores the console writer in a
 * finally block, and the file tests delete what they create.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using MVPlibrary;
using Xunit;

namespace MVPlibrary.Tests
{
    public class FileTests
    {
        [Fact]
        public void CreateReadDelete()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            MVP.FileCreate(path);
            // A freshly created file reads back as the empty string.
            Assert.Equal("", MVP.FileAllRead(path));
            File.WriteAllText(path, "строка one\nline two");
            Assert.Equal("строка one\nline two", MVP.FileAllRead(path));
            MVP.FileDelete(path);
            Assert.False(File.Exists(path));
        }
    }

    public class ListTests
    {
        [Fact]
        public void ListAddCountClear()
        {
            var ints = new List<int>();
            MVP.ListAdd(ints, 5);
            MVP.ListAdd(ints, 7);
            Assert.Equal(new[] { 5, 7 }, ints);
            Assert.Equal(2, MVP.ListCount(ints));
            MVP.ListClear(ints);
            Assert.Equal(0, MVP.ListCount(ints));
        }

        [Fact]
        public void EveryListAddOverloadAppends()
        {
            var strings = new List<string>(); MVP.ListAdd(strings, "a"); Assert.Equal("a", strings[0]);
            var doubles = new List<double>(); MVP.ListAdd(doubles, 1.5); Assert.Equal(1.5, doubles[0]);
            var chars = new List<char>(); MVP.ListAdd(chars, 'я'); Assert.Equal('я', chars[0]);
            var bools = new List<bool>(); MVP.ListAdd(bools, true); Assert.True(bools[0]);
            var ushorts = new List<ushort>(); MVP.ListAdd(ushorts, (ushort)65535); Assert.Equal(65535, ushorts[0]);
            var ulongs = new List<ulong>(); MVP.ListAdd(ulongs, ulong.MaxValue); Assert.Equal(ulong.MaxValue, ulongs[0]);
            var bytes = new List<byte>(); MVP.ListAdd(bytes, (byte)255); Assert.Equal(255, bytes[0]);
        }

        [Fact]
        public void ArrayCount()
        {
            Assert.Equal(3, MVP.ArrayCount(new[] { "x", "y", "z" }));
        }

        [Fact]
        public void DisplaysPrintOneElementALine()
        {
            TextWriter old = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                MVP.ListDisplays(new List<string> { "one", "two" });
                MVP.ArrayDisplays(new[] { 3, 4 });
            }
            finally
            {
                Console.SetOut(old);
            }
            // Each element is followed by a newline, so the trailing empty string in the join
            // supplies the last one.
            Assert.Equal(string.Join(Environment.NewLine, "one", "two", "3", "4", ""), output.ToString());
        }
    }

    public class CipherTests
    {
        [Fact]
        public void EncryptDecryptRoundTrip()
        {
            string text = "Привет World 123 (ёлка Ёж)!";
            string secret = MVP.Encrypt(text);
            // The cipher text is one character short of double the input, so a 10-character text
            // becomes 19 characters.
            Assert.Equal(text.Length * 2 - 1, secret.Length);
            Assert.Equal(text, MVP.Decrypt(secret));
        }

        [Fact]
        public void DecryptReversesAndDropsOtherSymbols()
        {
            // Reading the input backward gives A,b.#1 (@)я!, and dropping ',', '.', '#' and '@'
            // leaves the expected text.
            Assert.Equal("Ab1 (я)!", MVP.Decrypt("!)я@( 1#.b,A"));
        }

        [Fact]
        public void EnglishCipher()
        {
            // Key letter b shifts by one over a to z followed by space: a becomes b, space becomes
            // a, and z wraps to space.
            Assert.Equal("bcdayz ", MVP.EncryptProEng("abc xyz", "b")); // пробел и z уходят по кругу
            Assert.Equal("abc xyz", MVP.DecryptProEng("bcdayz ", "b"));
            Assert.Equal("the quick fox", MVP.DecryptProEng(MVP.EncryptProEng("the quick fox", "key z"), "key z"));
            // Only characters in the alphabet consume a key letter, so '!', 'C' and '-' pass
            // unchanged and the second a uses c, shifting by two.
            Assert.Equal("b!C-c", MVP.EncryptProEng("a!C-a", "bc")); // чужие символы не тратят букву ключа
            // A key letter outside the alphabet leaves its character unchanged but is still
            // consumed, so the second key letter b shifts b to c.
            Assert.Equal("ac", MVP.EncryptProEng("ab", "Zb")); // буква ключа вне алфавита оставляет букву как есть
            Assert.Equal("ab", MVP.DecryptProEng("ac", "Zb"));
        }

        [Fact]
        public void RussianCipher()
        {
            // Key в shifts by two, so я steps past the trailing space back to а, and space becomes
            // б.
            Assert.Equal("вгдба", MVP.EncryptProRus("абв я", "в")); // пробел и я уходят по кругу
            Assert.Equal("абв я", MVP.DecryptProRus("вгдба", "в"));
            Assert.Equal("ёжик в тумане", MVP.DecryptProRus(MVP.EncryptProRus("ёжик в тумане", "ключ ё"), "ключ ё"));
            Assert.Equal("б!Б-в", MVP.EncryptProRus("а!Б-а", "бв"));
            Assert.Equal("ав", MVP.EncryptProRus("аб", "Zб"));
            Assert.Equal("аб", MVP.DecryptProRus("ав", "Zб"));
        }
    }

    public class WaitTests
    {
        [Fact]
        public void ClockHandConvertsToMilliseconds()
        {
            // 1 h, 2 min and 3 s give 3600000 + 120000 + 3000 = 3723000 ms.
            Assert.Equal(3723000, MVP.ClockHand(1, 2, 3));
            Assert.Equal(0, MVP.ClockHand(0, 0, 0));
        }

        [Fact]
        public void WaitLastsTheGivenTime()
        {
            var watch = Stopwatch.StartNew();
            MVP.Wait(0, 0, 1);
            // The bound sits 10 ms under one second, and the elapsed value is the failure message.
            Assert.True(watch.ElapsedMilliseconds >= 990, watch.ElapsedMilliseconds.ToString());
        }
    }

    public class ProcessTests
    {
        [Fact]
        public void StartProcessRunsAnExecutable()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string script = Path.Combine(dir, "run.sh");
            string mark = Path.Combine(dir, "ran");
            File.WriteAllText(script, "#!/bin/sh\ntouch \"" + mark + "\"\n");
            // The script needs the execute bit, and chmod must finish before StartProcess runs it.
            Process.Start("chmod", "+x \"" + script + "\"").WaitForExit();
            MVP.StartProcess(script);
            // The loop polls for the mark file up to 100 times, 100 ms apart, so the script has
            // about ten seconds to create it.
            for (int i = 0; i < 100 && !File.Exists(mark); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(File.Exists(mark));
            Directory.Delete(dir, true);
        }
    }
}
