// Stand-in for .NET Framework's System.EnterpriseServices.Internal.Publish and the Windows GAC:
// a folder plays the GAC, GAC_ROOT or else "gac" in the user's local application data folder.
using System.IO;
using System.Reflection;

namespace System.EnterpriseServices.Internal
{
  public class Publish
  {
    public void GacInstall(string AssemblyPath)
    {
      string folder = VersionFolder(AssemblyPath);
      Directory.CreateDirectory(folder);
      File.Copy(AssemblyPath, Path.Combine(folder, Path.GetFileName(AssemblyPath)), true);
    }

    public void GacRemove(string AssemblyPath)
    {
      Directory.Delete(VersionFolder(AssemblyPath), true);
    }

    static string VersionFolder(string AssemblyPath)
    {
      AssemblyName name = AssemblyName.GetAssemblyName(AssemblyPath);
      byte[] token = name.GetPublicKeyToken();
      if (token == null || token.Length == 0)
        throw new InvalidOperationException(name.Name + " has no strong name, so the GAC refuses it");
      string root = Environment.GetEnvironmentVariable("GAC_ROOT") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "gac");
      return Path.Combine(root, name.Name, name.Version + "_" + name.CultureName + "_" + Convert.ToHexStringLower(token));
    }
  }
}
