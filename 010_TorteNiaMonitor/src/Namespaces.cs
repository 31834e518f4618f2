// Namespaces the monitor's forms import; they hold no types the monitor uses.
namespace Galbevex.Auth.Properties
{
}
