namespace BRIRITOR.Reports.MY.COM
{
    ///<Summary>Error detected.</Summary>
    public delegate void ExceptionCaughtEventHandler(string exceptionMessage, string exceptionDetails);
}
