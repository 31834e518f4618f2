using System.Runtime.CompilerServices;

// The event logger service publishes Galbevex.TorteNiaEvtMsgHdl, an internal class of this library.
[assembly: InternalsVisibleTo("TorteNiaEvtSrv")]
