#!/usr/bin/env bash
# Starts the service with run.sh, checks the answers an igTree gets over HTTP, then stops it by pid.
cd "$(dirname "$0")/.."
url=http://127.0.0.1:8080/TreeService.ashx
log=$(mktemp)
./run.sh > "$log" 2>&1 &
server=$!
trap 'kill $server; wait $server; rm -f "$log"' EXIT
for i in $(seq 300); do
	curl -sf "$url" > /dev/null && break
	kill -0 $server 2> /dev/null || break
	sleep 1
done

kids() { curl -gsf "$url?&path=TreeNodeString:$1"; }
has() { grep -q "\"DisplayString\":\"$1\""; }

root_nodes() {
	local r
	r=$(curl -si "$url") || return 1
	grep -qi '^Content-Type: application/json' <<< "$r" && has Wheat <<< "$r" && has Barley <<< "$r" && has Beans <<< "$r"
}
crop_children() {
	kids '3?1001-0=/@TreeNodeList' | has Wheat-CPSR &&
	kids '3?1002-0=/@TreeNodeList' | has 'Barley-Feed CW Hulled' &&
	kids '3?1003-0=/@TreeNodeList' | has Beans-Black
}
path_rules() {
	local r
	kids '3?1002-0=' | has 'Barley-Feed CW Hulled' && r=$(kids '3?1004-0=/@TreeNodeList') && [ -z "$r" ]
}

passed=0 failed=0
for t in root_nodes crop_children path_rules; do
	if $t; then passed=$((passed + 1)); echo "ok - $t"; else failed=$((failed + 1)); echo "FAIL - $t"; fi
done
[ $failed -eq 0 ] || cat "$log"
echo "$passed passed, $failed failed"
[ $failed -eq 0 ]
