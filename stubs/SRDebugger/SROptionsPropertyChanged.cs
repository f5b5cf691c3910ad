// Stand-in for SRDebugger's options-changed delegate: lets the game's SROptions (src/SROptions.cs, the project's copy) build here without the plug-in.
public delegate void SROptionsPropertyChanged(object sender, string propertyName);
