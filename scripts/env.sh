# Environment shared by the build, the tests and the start commands (source it).
export TORTENIA_ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
export TORTENIA_RUN="$TORTENIA_ROOT/run"
export ODBCSYSINI="$TORTENIA_RUN"
export ODBCINI="$TORTENIA_RUN/odbc.ini"
export MONO_IOMAP=all
export MONO_REGISTRY_PATH="$TORTENIA_RUN/registry"
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1
mkdir -p "$TORTENIA_RUN"
export LANG=en_US.UTF-8
# First use: the installer's registry values (scripts/install-registry.cs; also once more in a registry that has
# no InstallLocation yet).
grep -qs InstallLocation "$MONO_REGISTRY_PATH/LocalMachine/software/microsoft/windows/currentversion/uninstall/tortenia/values.xml" ||
  csharp "$TORTENIA_ROOT/scripts/install-registry.cs" >/dev/null
