# Sourced by test.sh and example.sh: installs Mono from Debian's packages when it or the
# assemblies the library needs are missing, then builds every project of the repository.
cd "$(dirname "${BASH_SOURCE[0]}")" || exit 1
if ! command -v mono >/dev/null || [ ! -f /usr/lib/mono/4.5/System.Data.Linq.dll ] || [ ! -f /usr/lib/mono/4.5/System.Web.dll ]; then
    apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y \
        mono-devel libmono-system-data-linq4.0-cil libmono-system-web4.0-cil || exit 1
fi
dotnet build -nologo || exit 1
