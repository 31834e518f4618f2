// What the product's installer leaves in the registry (run once into Mono's registry by scripts/env.sh):
// the installed edition and functionality, and the evaluation marker (2001-12-20: evaluation not yet started;
// the first handheld sync starts the 30-day period). No licence is written. A 64-bit Windows shows these keys
// of the 32-bit product under both paths, so both are written.
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Win32;
var policy = new MemoryStream();
new BinaryFormatter().Serialize(policy, new System.DateTime(2001, 12, 20));
foreach (var root in new[] { @"Software\", @"Software\Wow6432Node\" }) {
    var un = Registry.LocalMachine.CreateSubKey(root + @"Microsoft\Windows\CurrentVersion\Uninstall\TorteNia");
    un.SetValue("VersionType", "ML");
    un.SetValue("Functionality", "INV");
    un.Close();
    var app = Registry.LocalMachine.CreateSubKey(root + @"Galbevex Group\TorteNia");
    app.SetValue("policy", policy.ToArray(), RegistryValueKind.Binary);
    app.Close();
}
