class TormeraNotifierListenerProxy : ManagedInterfaces.ITormeraNotifierListener { public void OnNotifierStarted() { } public void OnNotifierStopped() { } public void OnAutoStartChanged() { } }
