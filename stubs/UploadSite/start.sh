#!/usr/bin/env bash
# Starts the upload site's stand-in (UploadSite.exe under mono) and its FTP server (Debian's
# python3-pyftpdlib) on 127.0.0.1, sharing one FTP root, and prints the web service URL to put
# in aPLite.exe.config (setting SELRILIA_authorSTREAMWebService_authorSTREAM).
#
#   start.sh [--web PORT] [--ftp PORT] [--dir DIR] [--static DIR] [--user EMAIL:PASSWORD]... [--category ID:NAME]...
#   start.sh stop [--dir DIR]
#
# Ports default to 18080 (web) and 18021 (FTP), or free ones when those are taken. DIR (default
# ${TMPDIR:-/tmp}/uploadsite) holds the FTP root (DIR/ftp), the remembered uploads, logs and pids.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
dir="${TMPDIR:-/tmp}/uploadsite"; web=""; ftp=""; stop=""; site=()
while [ $# -gt 0 ]; do
  case "$1" in
    stop) stop=1; shift ;;
    --web) web="$2"; shift 2 ;;
    --ftp) ftp="$2"; shift 2 ;;
    --dir) dir="$2"; shift 2 ;;
    *) site+=("$1" "$2"); shift 2 ;;
  esac
done
mkdir -p "$dir/ftp"; dir="$(cd "$dir" && pwd)"

stop_all() {
  for p in site ftp; do
    if [ -f "$dir/$p.pid" ]; then
      pid="$(cat "$dir/$p.pid")"
      kill "$pid" 2>/dev/null || true
      for i in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
      rm -f "$dir/$p.pid"
    fi
  done
}
stop_all
[ -n "$stop" ] && exit 0

free_port() { # the given port when it is free, else one the system hands out
  /usr/bin/python3 -c 'import socket,sys
s=socket.socket(); s.setsockopt(socket.SOL_SOCKET,socket.SO_REUSEADDR,1)
try: s.bind(("127.0.0.1",int(sys.argv[1])))
except OSError: s.bind(("127.0.0.1",0))
print(s.getsockname()[1])' "$1"
}
web="${web:-$(free_port 18080)}"
ftp="${ftp:-$(free_port 18021)}"
exe="$here/bin/Debug/UploadSite.exe"
[ -f "$exe" ] || dotnet build "$here/UploadSite.csproj" -nologo -v q >&2
ftpuser=upload
ftppass="$(od -An -N8 -tx1 /dev/urandom | tr -d ' \n')"

nohup /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p "$ftp" -w -d "$dir/ftp" -u "$ftpuser" -P "$ftppass" \
  >"$dir/ftp.log" 2>&1 </dev/null &
echo $! >"$dir/ftp.pid"
nohup mono "$exe" --port "$web" --ftp-port "$ftp" --ftp-root "$dir/ftp" --ftp-user "$ftpuser" --ftp-pass "$ftppass" \
  --account YOUR_WEB_SERVICE_ACCOUNT:YOUR_WEB_SERVICE_PASSWORD --state "$dir/uploads.txt" "${site[@]}" \
  >"$dir/site.log" 2>&1 </dev/null &
echo $! >"$dir/site.pid"

for i in $(seq 100); do
  if (exec 3<>"/dev/tcp/127.0.0.1/$web") 2>/dev/null && (exec 3<>"/dev/tcp/127.0.0.1/$ftp") 2>/dev/null; then
    echo "URL=http://127.0.0.1:$web/astreamws/authorstream.asmx"
    echo "FTP=ftp://127.0.0.1:$ftp/ root $dir/ftp"
    echo "STOP=bash $here/start.sh stop --dir $dir"
    exit 0
  fi
  sleep 0.2
done
echo "The upload site did not start; see $dir/site.log and $dir/ftp.log" >&2
stop_all
exit 1
