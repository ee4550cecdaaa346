// The library's files import torreNex.Data and use nothing from it; declaring the namespace
// here lets those imports resolve.
namespace torreNex.Data
{
}
