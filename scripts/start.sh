#!/usr/bin/env bash
# Starts MariaDB and the stand-ins, then a program under Mono (under xvfb-run when there is no display).
# Usage: start.sh rensatix | start.sh shopifysync [mode] [arguments...]
cd "$(dirname "$0")/.."
bash scripts/services.sh
prog=$1; shift
case "$prog" in
  rensatix) dir=004_RENSATIX/bin/Debug; exe=RENSATIX.exe ;;
  shopifysync) dir=002_ShopifySync/bin/Debug; exe=ShopifySync.exe ;;
  *) echo "usage: start.sh rensatix | shopifysync [mode] [arguments...]"; exit 2 ;;
esac
cd "$dir"
run() { if [ -z "$DISPLAY" ]; then xvfb-run -a "$@"; else "$@"; fi; }
# Cloud Storage : le client du programme va à son remplaçant local (stubs/CloudStorage).
export STORAGE_EMULATOR_HOST=${STORAGE_EMULATOR_HOST:-http://127.0.0.1:5085}
# Les montants s'écrivent avec « $ », le seul signe que Methodes.champDecimal retire : LANG=C en donne un autre (¤).
case "${LANG:-C}" in C|C.*|POSIX) LANG=fr_CA.UTF-8 ;; esac
MONO_IOMAP=all LANG=$LANG run mono "$exe" "$@"
