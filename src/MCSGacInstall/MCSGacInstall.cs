/*
 * Adds or removes an assembly in the Global Assembly Cache from the command line, and reports the
 * outcome through the process exit code. Main checks the argument count first, then whether the
 * file exists, then the verb, and only then calls GacInstall or GacRemove on a Publish instance.
 * Each failed check sets its own code and skips the later steps.
 */
using System;
using System.IO;
using System.EnterpriseServices.Internal;        //This class can be used to access the GAC object

namespace MCSGacInstall
{
  class Program
  {
    public static void Main(string[] args)
    {
      // Any count other than exactly two, including none, prints the help and exits with 1.
      if (args.Length != 2)   //Check for the number of arguments
      {
        Console.WriteLine("MCSGacInstall 1.0");     //Write in console how this tool works
        Console.WriteLine("");
        Console.WriteLine("The syntax of this tool is:");
        Console.WriteLine("");
        Console.WriteLine("For install your myassembly.dll into GAC:");
        Console.WriteLine("");
        Console.WriteLine("    MCSGacInstall install myassembly.dll");
        Console.WriteLine("");
        Console.WriteLine("For remove your myassembly.dll from GAC:");
        Console.WriteLine("");
        Console.WriteLine("    MCSGacInstall remove myassembly.dll");
        Console.WriteLine("");
        Console.WriteLine("Exit codes:");
        Console.WriteLine("");
        Console.WriteLine("0 - No error, Successful operation");
        Console.WriteLine("1 - Invalid params number, showing this help");
        Console.WriteLine("2 - File in argument 1 doesn't exists");
        Console.WriteLine("3 - Invalid argument 0 (must be 'install' or 'remove')");
        Console.WriteLine("4 - Exception raised by the publish class GacInstall\\Remove methods invocation. Text of exception is written to stdout.");
        Console.WriteLine("In Windows you can access exit code by %ERRORLEVEL% env.variable");
        Environment.ExitCode = 1;
      }
      else
      {
        // File.Exists also returns false for an invalid path or an unreadable location, so those
        // cases exit with 2 and print no message.
        if (!File.Exists(args[1]))    //Check that the file exists
          Environment.ExitCode = 2;
        else
        {
          Publish objPublish = new Publish();     //Create Publish class instance('GAC object')

          try
          {
            // This comparison is case-sensitive, so "Install" is not accepted and exits with 3.
            if (String.Compare(args[0], "install") == 0)      //Install or remove GAC assembly
              objPublish.GacInstall(args[1]);
            else
              if (String.Compare(args[0], "remove") == 0)
                objPublish.GacRemove(args[1]);
            else
            {
              Environment.ExitCode = 3;
              return;
            }

          }
          catch (Exception e)
          {
            // This prints the exception's full ToString text, including the stack trace.
            Console.WriteLine(e);
            Environment.ExitCode = 4;
            return;
          }
          
          Environment.ExitCode = 0;    //Operation was successful
        }
      }

    }
  }
}
