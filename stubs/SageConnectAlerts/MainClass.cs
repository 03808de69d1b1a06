// Stand-in for the COM classes of the desktop programs' alert servers (sageconnectaccalerts.MainClass for
// accounting, sageconnectbilalerts.MainClass for billing), which the premise apps' scheduled task creates and
// calls by the method name in its arguments. Those VFP programs can't be had here: plain classes with no
// alert methods, so a task's call finds no method.

namespace sageconnectaccalerts
{
    public class MainClass
    {
    }
}

namespace sageconnectbilalerts
{
    public class MainClass
    {
    }
}
