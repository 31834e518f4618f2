// Stand-in for the accounting host's SDK: the host command (Host/QBHost) reads the subscriptions recorded here.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("QBHost")]
