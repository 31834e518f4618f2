// What the product's installer leaves in the registry (run once into Mono's registry by scripts/env.sh):
// the installed edition and functionality, the folder installed to (bin/, where the programs and their
// Documentation are), and the evaluation marker (2001-12-20: evaluation not yet started;
// the first handheld sync starts the 30-day period). No licence is written. A 64-bit Windows shows these keys
// of the 32-bit product under both paths, so both are written. A value there already is kept (a registry
// written before InstallLocation was gets only that).
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Win32;
var policy = new MemoryStream();
new BinaryFormatter().Serialize(policy, new System.DateTime(2001, 12, 20));
System.Action<RegistryKey, string, object> put = (k, name, value) => { if (k.GetValue(name) == null) k.SetValue(name, value); };
foreach (var root in new[] { @"Software\", @"Software\Wow6432Node\" }) {
    var un = Registry.LocalMachine.CreateSubKey(root + @"Microsoft\Windows\CurrentVersion\Uninstall\TorteNia");
    put(un, "VersionType", "ML");
    put(un, "Functionality", "INV");
    put(un, "InstallLocation", System.Environment.GetEnvironmentVariable("TORTENIA_ROOT") + "/bin");
    un.Close();
    var app = Registry.LocalMachine.CreateSubKey(root + @"Galbevex Group\TorteNia");
    put(app, "policy", policy.ToArray());
    app.Close();
}
