#!/usr/bin/env bash
# Starts the replacement server (stubs/PublicApi) on a free loopback port, then the app on the
# stand-in Android host (stubs/AndroidHost) with HTTPS_PROXY and SSL_CERT_FILE pointing at it, so
# the app's calls to the addresses its code names reach the replacement. Stops the server at exit.
# Usage: stubs/AndroidHost/start.sh [--fresh]   (--fresh: start as a new install, with no app data)
# Commands on standard input: tap ID | press TEXT | type ID TEXT | item ID N | select ID N |
#   dialog positive|negative|neutral | dialog date YYYY-MM-DD | dialog time HH:MM | menu ID | marker N |
#   snackbar | notification N | push KEY=VALUE ... | token TEXT | pan LAT,LNG [ZOOM] | maptap LAT,LNG |
#   draw ID X,Y X,Y ... | back | show | quit (the end of input quits too).
set -euo pipefail
root="$(cd "$(dirname "$0")/../.." && pwd)"
data="${TORBERO_APP_DATA:-$HOME/.local/share/torbero-host}"
if [ "${1:-}" = "--fresh" ]; then rm -rf "$data"; fi
mkdir -p "$data"
export TORBERO_APP_DATA="$data"

dotnet build "$root/stubs/PublicApi/PublicApi.csproj" -v q -nologo >&2
dotnet build "$root/stubs/AndroidHost/AndroidHost.csproj" -v q -nologo >&2

port=$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
ca="$(mktemp -d)/torbero-ca.pem"
log="$(dirname "$ca")/publicapi.log"
dotnet run --no-build --project "$root/stubs/PublicApi" -- --urls "http://127.0.0.1:$port" --ca-file "$ca" >"$log" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null; wait $server 2>/dev/null || true' EXIT
for _ in $(seq 1 100); do
  if grep -q "listening on" "$log" 2>/dev/null; then break; fi
  if ! kill -0 $server 2>/dev/null; then cat "$log" >&2; exit 1; fi
  sleep 0.2
done
echo "[start] PublicApi on http://127.0.0.1:$port (log $log); CA $ca; app data $data" >&2

HTTPS_PROXY="http://127.0.0.1:$port" SSL_CERT_FILE="$ca" \
  dotnet run --no-build --project "$root/stubs/AndroidHost"
