// The end and pause dialogs that gameGUI.ShowDialog draws.
public enum Dialogs
{
	Success,
	Crashed,
	TimeOver,
	Paused
}
