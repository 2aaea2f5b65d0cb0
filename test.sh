#!/bin/bash
# Builds everything and runs all tests under Xvfb: each part's tests in a test host of their own, on a freshly laid
# device tree.
cd "$(dirname "$0")"
. stubs/prepare.sh
dotnet build WeighingTerminal.slnx -c Debug -v q -nologo || exit 1
passed=0; failed=0; status=0
for props in tests/*/part.props; do
  part=$(basename "$(dirname "$props")")
  stubs/device/setup.sh >/dev/null || exit 1
  out=$(xvfb-run -a -s "-screen 0 640x480x24" timeout 900 dotnet test tests/Tests.csproj --no-build -c Debug -v q --nologo \
        --filter "FullyQualifiedName~Tests.$part." "$@" 2>&1)
  rc=$?
  echo "$out" | grep -vE "^\s*$|Gtk-WARNING|Using the fallback|^Test run for|A total of 1 test"
  line=$(echo "$out" | grep -E "^(Passed|Failed)!" | tail -1)
  p=$(echo "$line" | sed -nE 's/.*Passed: *([0-9]+).*/\1/p'); f=$(echo "$line" | sed -nE 's/.*Failed: *([0-9]+),.*/\1/p')
  passed=$((passed + ${p:-0})); failed=$((failed + ${f:-0}))
  if [ $rc -ne 0 ] || [ -z "$line" ]; then status=1; echo "$part: test run failed (exit $rc)"; [ -z "$f" ] && failed=$((failed + 1)); fi
done
echo "$passed passed, $failed failed"
exit $status
