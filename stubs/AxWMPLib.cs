// Stand-in for AxWMPLib, the Windows Media Player ActiveX wrapper (a device, not on this
// machine). Form1 imports the namespace but calls none of its members.
namespace AxWMPLib { }
