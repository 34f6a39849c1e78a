// Stand-in for the Fyber ad SDK, which can't be had here: the game imports its namespace and calls
// nothing of it.
namespace FyberPlugin { }
