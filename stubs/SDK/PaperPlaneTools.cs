// Stand-in for the PaperPlaneTools namespace: P051Scene has `using PaperPlaneTools;` but uses nothing from it.
namespace PaperPlaneTools {
}
