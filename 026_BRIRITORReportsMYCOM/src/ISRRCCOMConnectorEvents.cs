namespace BRIRITOR.Reports.MY.COM
{
    using System;
    using System.Runtime.InteropServices;

    //========================================================================

    [Guid("6A0C40F9-2F9A-4744-9037-114A07CF8430")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]

    public interface ISRRCCOMConnectorEvents
    {
       #region Events

       /// <summary>
       /// Occurs when processing state has changed.
       /// </summary>
	   [DispId(0x10000600)]
	   void ProcessingStateChanged(int newProcessingState);

       //----------------------------------------------------------------

       /// <summary>
       /// Occurs when an exception is caught.
       /// </summary>
	   [DispId(0x10000601)]
	   void ExceptionCaught(string exceptionMessage, string exceptionDetails);

       #endregion Events
    }

    //========================================================================

    public delegate void ProcessingStateChangedEventHandler(int newProcessingState);
}
