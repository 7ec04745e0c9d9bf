using System;
using System.Drawing.Printing;
using System.Linq;

/// <summary>
/// The callback of the console program: prints each call with the values it received.
/// </summary>
internal class CallbackClass : ICallback
{
    public void ReceieveFile(string imgFilePath, string wkf, string path, string filename, int result)
    {
        Console.WriteLine($"ReceieveFile imgFilePath={imgFilePath} wkf={wkf} path={path} filename={filename} result={result}");
    }

    public void ShowWindow(string processIds)
    {
        Console.WriteLine($"ShowWindow processIds={processIds}");
    }

    public void SetConflict()
    {
        Console.WriteLine("SetConflict");
    }

    /// <summary>1 for the user running the program, 0 for any other name.</summary>
    public int Authenticate(string uname, string pwd, string domain)
    {
        Console.WriteLine($"Authenticate uname={uname} pwd={pwd} domain={domain}");
        return uname == Environment.UserName ? 1 : 0;
    }

    /// <summary>The installed printers' names, one a line.</summary>
    public string EnumPrinters()
    {
        Console.WriteLine("EnumPrinters");
        return string.Join("\n", PrinterSettings.InstalledPrinters.Cast<string>());
    }
}
