// Stand-in for the host CMS's own assembly (mojoPortal.Business), which no package registry
// serves. The library's files import this namespace and call nothing in it, so the namespace
// alone is declared here, compiled into the library.
namespace mojoPortal.Business
{
}
