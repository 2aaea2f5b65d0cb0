#!/bin/bash
# Lays the device stand-in (replaces the terminal's flash, storage devices, OS image and factory set-up):
# /nand_flash and the storage devices, where names ignore case as on Windows CE, the OS tools, the registry
# keys of the OS image, the built programs and Check.crx.
# Needs the environment of stubs/prepare.sh (MONO_IOMAP). Running it again keeps the device's state.
set -e
ROOT="$(cd "$(dirname "$0")/../.." && pwd)"
F=/nand_flash
OUT="$ROOT/out/device"
mkdir -p "$OUT"

# link TARGET NAME: NAME points to TARGET (relative) unless NAME already exists.
link() { [ -e "$2" ] || [ -L "$2" ] || ln -s "$1" "$2"; }

# The flash and the storage devices (the SD card, a USB disk) ignore case (stubs/device/nocase.py, until the
# caller of setup.sh ends); the spellings of their own names are links in /, and so is the path the code
# names relative to the root (NAND_Flash\Public\build.xml: Mono keeps its backslashes).
mkdir -p $F "/Storage Card" "/Hard Disk"
for dir in $F "/Storage Card" "/Hard Disk"; do
  fs=$(stat -f -c %t "$dir" 2>/dev/null) || umount -l "$dir"
  [ "$fs" = 65735546 ] || { find "$dir" -type l -delete; "$ROOT/stubs/device/nocase.py" "$dir" $PPID; }
done
for name in NAND_Flash NAND_flash Nand_Flash; do link nand_flash /$name; done
link "Storage Card" "/Storage card"
link "Storage Card" "/storage card"
link nand_flash/Public/build.xml '/NAND_Flash\Public\build.xml'
mkdir -p $F/Public/ManagedFramework/Config $F/Public/ManagedFramework/DBStore \
         $F/Public/NativeFramework/Config $F/Public/NativeFramework/Event $F/Public/Utility \
         $F/System $F/Extern/customized $F/MPP $F/Start

[ -e $F/Public/build.xml ] || cat > $F/Public/build.xml <<'XML'
<?xml version="1.0" encoding="utf-8"?>
<Build>
  <PlatformVersion Name="Terminal" Version="1.0.0" />
</Build>
XML
[ -e $F/System/launch.txt ] || printf 'STANDALONE_DEFAULT' > $F/System/launch.txt

# OS tools and hosts that are not rebuilt (control panel applets, VNC server, capacitive calibration,
# the native framework): each records its call in /Windows/tools.log and returns.
mkdir -p /Windows
for tool in /Windows/ctlpnl.exe /Windows/winvnc.exe /Windows/capcalib.exe $F/Public/NativeFramework/Framework.exe; do
  [ -e "$tool" ] && ! grep -q "tools.log" "$tool" 2>/dev/null && continue
  printf '#!/bin/sh\n# Stand-in for a Windows CE tool: records the call.\necho "$(date "+%%F %%T") $0 $*" >> /Windows/tools.log\n' > "$tool"
  chmod +x "$tool"
done
# The same for the tools that the test program starts through cmd (scale firmware loader, explorer switch, restart).
for tool in $F/Public/Utility/bil_loader.exe "/Storage Card/killexplorer.exe" /Windows/SetPowerState.exe; do cp /Windows/ctlpnl.exe "$tool"; done

# The command processor (cmd.exe, on the device's path), and the programs that update packages bring
# (startupdater.exe, DeviceStartUp.exe: tests and tries put Tool.exe into their packages under those names).
cp "$ROOT/stubs/device/cmd" /Windows/cmd
link /Windows/cmd /usr/local/bin/cmd
mcs -nologo "$ROOT/stubs/device/Tool.cs" -out:"$OUT/Tool.exe"

# Registry keys of the OS image, and Check.crx, through a small helper that uses Start's own classes.
mcs -nologo "$ROOT/stubs/device/DeviceTool.cs" -out:"$OUT/DeviceTool.exe"
mono "$OUT/DeviceTool.exe" registry

# Built programs, where the code looks for them (skipped until they build).
deploy() { [ -e "$1" ] && cp -a "$(dirname "$1")"/. "$2"/; }
START_BIN="$ROOT/011_Start/bin/Debug/Start.exe"
deploy "$START_BIN" $F/Start || true
deploy "$ROOT/008_ManagedFramework/bin/Debug/ManagedFramework.exe" $F/Public/ManagedFramework || true
deploy "$ROOT/012_TestDxxx/bin/Debug/TestDxxx.exe" $F/Public/Utility || true
# AdvUIDataManager.dll (002, no part references it) beside the application, whose plugins would use it.
deploy "$ROOT/002_AdvUIDataManager/bin/Debug/AdvUIDataManager.dll" $F/Public/ManagedFramework || true

# --- 008_ManagedFramework: the plugins, each in PluginFolder\<Name>\ (\NAND_Flash\Public\<Name>\<Name>.dll,
# with its build folder), skipped until they build.
for plugin in 003_CbScale/CbScale 004_BelneMex/BelneMex 005_TransmissionManager/PluginTransmissionManager 006_DBLib/DBLib 007_Log/Log \
              009_MPP/PluginCbMpp 010_SyneRia/PluginPtPrint; do
  name=$(basename $plugin)
  dll="$ROOT/$(dirname $plugin)/bin/Debug/$name.dll"
  [ -e "$dll" ] && mkdir -p $F/Public/$name && deploy "$dll" $F/Public/$name || true
done
# --- end 008

# Check.crx lists the deployed programs (each must exist for the boot to go on).
if [ -e "$START_BIN" ]; then
  modules=$(find $F/Start $F/Public -type f \( -iname '*.exe' -o -iname '*.dll' \) ! -path "$F/Public/NativeFramework/*" | sort)
  mono "$OUT/DeviceTool.exe" check "$START_BIN" $F/Public/Check.crx $modules
fi
