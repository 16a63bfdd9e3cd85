using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Devart.Shell;
using Xunit;

namespace Tests
{
	public class CommandLineTests
	{
		static CommandLine Parse(string line, char optionSign = '/', char attributeSign = ':')
		{
			var cmd = new CommandLine(optionSign, attributeSign);
			Assert.True(cmd.Parse(line));
			return cmd;
		}

		[Fact]
		public void OptionAndAttributeSigns()
		{
			var cmd = Parse("tool.exe /d:dir /F:\"a b\" -x");
			Assert.Equal(new[] { "d", "F" }, cmd.Options.Select(o => o.Name));
			Assert.Equal("dir", cmd.GetOptionAtribute("D"));
			Assert.Equal("a b", cmd.Options[1].Attribute);
			Assert.Equal(new[] { "-x" }, cmd.Options[1].Parameters);

			cmd = Parse("tool.exe -level=3 /x", '-', '=');
			Assert.Equal("level", cmd.Options[0].Name);
			Assert.Equal("3", cmd.Options[0].Attribute);
			Assert.Equal(new[] { "/x" }, cmd.Options[0].Parameters);
			Assert.False(cmd.HasOption("x"));
		}

		[Fact]
		public void UnnamedLeadingArgumentsAndSeveralParameters()
		{
			var cmd = Parse("tool.exe first second /f a b c /e");
			Assert.Equal(3, cmd.Options.Count);
			Assert.Equal("", cmd.Options[0].Name);
			Assert.Equal(new[] { "first", "second" }, cmd.Options[0].Parameters);
			Assert.Equal(new[] { "a", "b", "c" }, cmd.GetOptionParameters("F"));
			Assert.Equal(0, cmd.Options[2].ParametersCount);
			Assert.Equal("first second /f a b c /e", cmd.ArgumentLine);

			cmd = Parse("tool.exe /e x");
			Assert.Equal("e", cmd.Options[0].Name);
			Assert.Null(cmd.GetOptionParameters("missing"));
		}

		[Fact]
		public void QuotedExecutableAndValues()
		{
			var cmd = Parse("\"/opt/my tools/tool.exe\" \"one two\" \"a\"\"b\" /c\"bla bla.exe\" p2 \"\"");
			Assert.Equal("/opt/my tools/tool.exe", cmd.ExecutablePath);
			Assert.Equal(new[] { "one two", "a\"b" }, cmd.Options[0].Parameters);
			Assert.Equal("c\"bla bla.exe\"", cmd.Options[1].Name);
			Assert.Equal(new[] { "p2" }, cmd.Options[1].Parameters);

			cmd = Parse("tool.exe");
			Assert.Equal("tool.exe", cmd.ExecutablePath);
			Assert.Empty(cmd.Options);
		}

		[Fact]
		public void RedirectEndsTheArguments()
		{
			var cmd = Parse("ls /l > out.txt /x");
			Assert.Equal(new[] { "/l" }, cmd.Arguments);
			Assert.False(cmd.HasOption("x"));
		}

		[Fact]
		public void OptionsWriteBackWithQuotes()
		{
			var option = Parse("tool.exe /d:\"my dir\" \"a b\" q\"x").Options[0];
			Assert.Equal("/d:\"my dir\" \"a b\" \"q\"\"x\"", option.GetArgumentsLine());
		}

		[Fact]
		public void UsageErrors()
		{
			var option = new CommandLineOption("f", '/', ':');
			option.AddParameter("");
			Assert.Throws<ArgumentException>(() => option.GetArgumentsLine());

			var stream = new MemoryStream();
			new BinaryFormatter().Serialize(stream, new CommandLineUsageException("unknown option /z"));
			stream.Position = 0;
			var copy = (CommandLineUsageException)new BinaryFormatter().Deserialize(stream);
			Assert.Equal("unknown option /z", copy.Message);
			Assert.Empty(new CommandLineOptionHelpException(new[] { "d" }).Message);
		}
	}
}
