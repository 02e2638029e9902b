// The main-window navigation payload stands twice, in 003 (PelvaZo.Core.Interfaces) and in 007
// (PelvaZo.Services.Events). MainWindowOpenRequested (003) carries the Core one, so the whole
// program names that one; these aliases win over the namespace imports of each file.
global using IMainWindowNavigationPayload = PelvaZo.Core.Interfaces.IMainWindowNavigationPayload;
global using MainWindowNavigationPayload = PelvaZo.Core.Interfaces.MainWindowNavigationPayload;
