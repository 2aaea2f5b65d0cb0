#!/bin/bash
# Builds, lays the device stand-in and starts the terminal's program as the device does:
#   ./start.sh                    Start.exe (splash, then the application per launch.txt)
#   ./start.sh managedframework   the application directly (-utility -umf)
#   ./start.sh testdxxx           the hardware test program directly
#   ./start.sh example <name>     one of examples/ (README, "Examples")
# Windows open on $DISPLAY, or on an Xvfb screen of 640x480 (the terminal's) when none is set.
set -e
cd "$(dirname "$0")"
. stubs/prepare.sh
dotnet build WeighingTerminal.slnx -c Debug -v q -nologo
stubs/device/setup.sh

case "${1:-start}" in
  start) dir=/nand_flash/Start; exe=Start.exe; args="" ;;
  managedframework) dir=/nand_flash/Public/ManagedFramework; exe=managedframework.exe; args="-utility -umf" ;;
  testdxxx) dir=/nand_flash/Public/Utility; exe=TestDxxx.exe; args="" ;;
  example) dir="$PWD/examples/bin/Debug"; exe=Examples.exe; args="$2" ;;
  *) echo "usage: $0 [managedframework|testdxxx|example <name>]" >&2; exit 2 ;;
esac
[ -e "$dir/$exe" ] || { echo "$dir/$exe is not built yet" >&2; exit 1; }

if [ -z "$DISPLAY" ]; then
  export DISPLAY=:${XVFB_DISPLAY:-99}
  # The DD2050 models have an 800x600 screen (DEVICE_MODEL: the device stand-in's model, stubs/coredll/devices.c).
  case "$DEVICE_MODEL" in DD2050*) size=800x600 ;; *) size=640x480 ;; esac
  Xvfb "$DISPLAY" -screen 0 ${size}x24 >/dev/null 2>&1 &
  XVFB_PID=$!
  sleep 1
  # A kiosk window manager: each form fills the screen, as on the terminal (bare X leaves Mono's forms at 22,22).
  matchbox-window-manager -use_titlebar no >/dev/null 2>&1 &
  WM_PID=$!
  trap 'kill $WM_PID $XVFB_PID 2>/dev/null' EXIT
  echo "Xvfb on $DISPLAY (screenshot: import -window root -display $DISPLAY shot.png)"
fi
# The code's relative paths (NAND_Flash\...) are relative to the root of the device.
cd /
# Start launches managedframework by its CE path (\nand_flash\...), from which Mono cannot tell the
# application's folder: point it there for the assemblies the application references.
export MONO_PATH=/nand_flash/Public/ManagedFramework
mono "$dir/$exe" $args
# Start ends once it has launched the application (or the test program): the screen stays while they run.
while pgrep -f "([Mm]anagedframework|TestDxxx)\.exe" >/dev/null; do sleep 1; done
