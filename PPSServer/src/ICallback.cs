/// <summary>
/// What the native server calls back into, through the tie_* functions of Module1.
/// </summary>
internal interface ICallback
{
    void ReceieveFile(string imgFilePath, string wkf, string path, string filename, int result);
    void ShowWindow(string processIds);
    void SetConflict();
    int Authenticate(string uname, string pwd, string domain);
    string EnumPrinters();
}
