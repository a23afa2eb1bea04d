/*
 * Runs the MCSGacInstall tool as a child dotnet process and checks its exit codes: 0 success, 1
 * usage help, 2 missing file, 3 unknown verb, 4 no strong name.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class MCSGacInstallTests
{
  /// <summary>
  /// xUnit builds a new instance per test, so each test gets its own temporary GAC folder.
  /// </summary>
  string gac = Directory.CreateTempSubdirectory().FullName;

  (int, string) Run(params string[] args)
  {
    var start = new ProcessStartInfo("dotnet", ["MCSGacInstall.dll", .. args]) { RedirectStandardOutput = true, WorkingDirectory = AppContext.BaseDirectory };
    // Sends the tool's GAC into that temporary folder.
    start.Environment["GAC_ROOT"] = gac;
    using Process process = Process.Start(start);
    string output = process.StandardOutput.ReadToEnd();
    process.WaitForExit();
    return (process.ExitCode, output);
  }

  [Fact]
  public void InstallThenRemove()
  {
    // Version, culture and public key token are joined by underscores; the neutral culture is
    // empty, hence the double underscore.
    string folder = Path.Combine(gac, "xunit.assert", "2.9.3.0__8d05b1bb7a6fdb6c");
    Assert.Equal(0, Run("install", "xunit.assert.dll").Item1);
    Assert.True(File.Exists(Path.Combine(folder, "xunit.assert.dll")));
    Assert.Equal(0, Run("remove", "xunit.assert.dll").Item1);
    Assert.False(Directory.Exists(folder));
  }

  [Fact]
  public void HelpOnWrongArgumentCount()
  {
    var (code, output) = Run();
    Assert.Equal(1, code);
    Assert.Contains("MCSGacInstall remove myassembly.dll", output);
  }

  [Fact]
  public void MissingFileAndUnknownVerb()
  {
    Assert.Equal(2, Run("install", "missing.dll").Item1);
    Assert.Equal(3, Run("add", "xunit.assert.dll").Item1);
  }

  [Fact]
  public void UnsignedAssemblyIsRefused()
  {
    var (code, output) = Run("install", "MCSGacInstall.Tests.dll");
    Assert.Equal(4, code);
    Assert.Contains("has no strong name", output);
  }
}
