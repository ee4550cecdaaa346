# Sourced by test.sh and example.sh: installs Mono from Debian's packages when it or the
# assemblies the library needs are missing, builds every project of the repository, and starts
# the SQL Server stand-in.
cd "$(dirname "${BASH_SOURCE[0]}")" || exit 1
if ! command -v mono >/dev/null || [ ! -f /usr/lib/mono/4.5/System.Data.Linq.dll ] || [ ! -f /usr/lib/mono/4.5/System.Web.dll ]; then
    apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y \
        mono-devel libmono-system-data-linq4.0-cil libmono-system-web4.0-cil || exit 1
fi
dotnet build -nologo || exit 1

# The SQL Server stand-in (stubs/SqlServer) on the port the App.configs name, stopped by its
# process id when the sourcing script exits, whatever its status.
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll 14330 src/Schema.sql &
standin=$!
trap 'kill $standin 2>/dev/null' EXIT
for attempt in $(seq 100); do
    (echo >/dev/tcp/127.0.0.1/14330) 2>/dev/null && break
    kill -0 $standin 2>/dev/null || exit 1
    sleep 0.2
done
