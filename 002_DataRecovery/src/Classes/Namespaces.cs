// Namespaces that other files import (StepLostFileResult, the preview and statistic controls)
// but that hold no types yet. Declaring them keeps those using directives valid.
namespace HexplorerComponents.Classes
{
}

namespace DataRecovery.Classes.Preview
{
}

namespace DataRecovery.Classes.Message
{
}
