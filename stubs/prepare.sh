#!/bin/bash
# Installs what a new machine lacks (as root), builds the native stand-ins and exports the run environment.
# Sourced by test.sh and start.sh.
need=""
command -v mono >/dev/null || need="$need mono-devel"
[ -e /usr/lib/libgdiplus.so ] || [ -e /usr/lib/libgdiplus.so.0 ] || need="$need libgdiplus"
[ -e /usr/lib/mono/4.5/Mono.Data.Sqlite.dll ] || need="$need libmono-sqlite4.0-cil"
ls /usr/lib/*/libsqlite3.so.0 >/dev/null 2>&1 || need="$need libsqlite3-0"
command -v xvfb-run >/dev/null || need="$need xvfb xauth"
command -v xdotool >/dev/null || need="$need xdotool"
command -v import >/dev/null || need="$need imagemagick"
command -v gcc >/dev/null || need="$need gcc"
command -v pdftotext >/dev/null || need="$need poppler-utils"
command -v matchbox-window-manager >/dev/null || need="$need matchbox-window-manager"
[ -e /usr/lib/python3/dist-packages/fusepy.py ] || need="$need python3-fusepy"
[ -e /usr/share/fonts/truetype/dejavu/DejaVuSans.ttf ] || need="$need fonts-dejavu-core"
[ -e /usr/share/wine/fonts/tahoma.ttf ] || need="$need fonts-wine"
if [ -n "$need" ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
# Tahoma, the font of the forms' captions: fonts-wine keeps it outside fontconfig's folders.
if [ ! -e /usr/local/share/fonts/wine/tahoma.ttf ]; then
  mkdir -p /usr/local/share/fonts/wine && ln -sf /usr/share/wine/fonts/tahoma*.ttf /usr/local/share/fonts/wine/
fi
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
export LANG=en_US.UTF-8 MONO_IOMAP=all
export NATIVE_OUT="$ROOT/out/native"
export LD_LIBRARY_PATH="$NATIVE_OUT${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
# Native stand-ins: one shared library per Windows CE DLL, from every .c file of its folder.
mkdir -p "$NATIVE_OUT"
for dir in "$ROOT"/stubs/coredll "$ROOT"/stubs/frameworklib "$ROOT"/stubs/NativeCore; do
  [ -d "$dir" ] && ls "$dir"/*.c >/dev/null 2>&1 || continue
  gcc -shared -fPIC -O2 -o "$NATIVE_OUT/lib$(basename "$dir").so" "$dir"/*.c || exit 1
done
# Serial ports of the device (stubs/serial, COMn loopbacks for Mono's SerialPort): preloaded into every program.
gcc -shared -fPIC -O2 -o "$NATIVE_OUT/libserial.so" "$ROOT/stubs/serial/serial.c" -ldl || exit 1
export LD_PRELOAD="$NATIVE_OUT/libserial.so"
