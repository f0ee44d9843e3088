#!/usr/bin/env bash
# Starts the sample site (run.sh) on $SITE_PORT (default: a free port) and checks it answers as it should; stops it after.
set -e
export SITE_PORT="${SITE_PORT:-$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')}"
cd "$(dirname "$0")"
U="http://127.0.0.1:$SITE_PORT"
trap './run.sh stop' EXIT
./run.sh
fail() { echo "site check FAILED: $*" >&2; exit 1; }
field() { grep -o "id=\"$1\" value=\"[^\"]*\"" | sed 's/.*value="//;s/"$//'; }
page=$(curl -s -w '%{http_code}' "$U/Default.aspx")
[ "${page: -3}" = 200 ] && echo "$page" | tr -d '\r\n\t' | grep -q '<title>Main</title>' || fail "GET /Default.aspx"
code=$(curl -s -o /dev/null -w '%{http_code}' --data-urlencode "__VIEWSTATE=$(echo "$page" | field __VIEWSTATE)" \
    --data-urlencode "__EVENTVALIDATION=$(echo "$page" | field __EVENTVALIDATION)" --data-urlencode "TestButton=Test" "$U/Default.aspx")
[ "$code" = 200 ] || fail "TestButton postback: $code"
curl -s "$U/Base.aspx" | grep -q 'System.Security.SecurityException' || fail "Base.aspx does not refuse with the licence's SecurityException"
urls=$(curl -s "$U/Messages.aspx" | grep -o 'WebResource.axd[^"]*' | sed 's/&amp;/\&/g')
[ "$(echo "$urls" | wc -l)" = 4 ] || fail "Messages.aspx does not link the four resources"
for u in $urls; do
    [ "$(curl -s -o /dev/null -w '%{http_code}' "$U/$u")" = 200 ] || fail "$u"
done
echo "site check: ok"
