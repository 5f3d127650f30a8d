// Stand-in for Xceed's commercial zip library (Xceed.Zip, Xceed.FileSystem), which no
// registry here serves. Form1 imports these namespaces but calls none of their members.
namespace Xceed.Zip { }
namespace Xceed.FileSystem { }
