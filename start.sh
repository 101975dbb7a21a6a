#!/bin/bash
# Starts ECP from its output folder, where ECP.exe.config and ProgramData.csv lie, with the
# stand-ins beside it: the meter stand-in behind socat on the "RM3545 Port" link, and the
# machine stand-in on the "ETM IpAddress" setting. Both end when the window closes.
cd "$(dirname "$0")" && dotnet build -v q -nologo ECP.slnx || exit 1
stubs=$PWD/stubs
cd src/bin/Debug/net48 || exit 1
setting() { sed -n "s/.*key=\"$1\" value=\"\([^\"]*\)\".*/\1/p" ECP.exe.config; }

socat pty,link="$(setting 'RM3545 Port')",raw,echo=0 EXEC:"mono $stubs/MeterStub/bin/Debug/net48/MeterStub.exe" &
meter=$!
LD_PRELOAD=$stubs/serialshim.so mono ECP.exe | mono "$stubs/MachineStub/bin/Debug/net48/MachineStub.exe" "$(setting 'ETM IpAddress')"
kill $meter
