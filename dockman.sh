#!/usr/bin/env bash
# Starts DockMan (after ./build.sh) with the stand-ins from stubs/: the dock server on 127.0.0.1:47001
# serving M1503 and M1503 v2 images (BOOT and PROG 1.0.1, made once), the update site on
# http://127.0.0.1:47002/ and one dock holding a pager stand-in. The run keeps its state in
# $DOCKMAN_RUN (default /tmp/dockman-run): the server's data, the pager's port, and DockMan's own
# settings, which point at those stand-ins the first time. The pager's state is $PAGER (PagerSim
# key=value words; PAGER=none leaves the dock out); "echo undock > $DOCKMAN_RUN/pager" takes it out
# of the dock and "echo dock" puts it back. Arguments go to DockMan (-s). Under xvfb-run
# where there is no display.
set -euo pipefail
cd "$(dirname "$0")"
RUN=${DOCKMAN_RUN:-/tmp/dockman-run}
BIN=$PWD/Qualara/bin/Debug/net48
SERVER=stubs/DockServer/bin/Debug/net48/DockServer.exe
mkdir -p "$RUN/server/images/release"
for m in 1503 11503; do for t in BOOT PROG; do
    f=$RUN/server/images/release/${t}_$m.cli
    [ -f "$f" ] || mono "$SERVER" mkimage "$f" $m $t 1.0.1 >/dev/null
done; done
pids=()
trap 'kill -9 "${pids[@]}" 2>/dev/null || true' EXIT
mono "$SERVER" 47001 "$RUN/server" & pids+=($!)
python3 -m http.server 47002 --bind 127.0.0.1 --directory stubs/UpdateSite >/dev/null 2>&1 & pids+=($!)
: > "$RUN/docks"
if [ "${PAGER:-}" != none ]; then
    echo "DOCK0001,M1503 Basic Dock,$RUN/dock1" > "$RUN/docks"
    rm -f "$RUN/pager"; mkfifo "$RUN/pager"
    sleep infinity > "$RUN/pager" & pids+=($!)
    # shellcheck disable=SC2086
    mono stubs/PagerSim/bin/Debug/net48/PagerSim.exe "$RUN/dock1" ${PAGER:-esn=M1503PGR0000001 app=1} < "$RUN/pager" & pids+=($!)
fi
# Mono keeps user settings under $XDG_DATA_HOME/<company>/<exe>_Url_<sha1 of the exe's URL>.
cfg=$RUN/data/DockMan/DockMan.exe_Url_$(printf 'file://%s' "$BIN/DockMan.exe" | sha1sum | cut -c1-40)
if [ ! -f "$cfg/user.config" ]; then
    mkdir -p "$cfg"
    cat > "$cfg/user.config" <<'CFG'
<?xml version="1.0" encoding="utf-8"?>
<configuration>
  <configSections>
    <sectionGroup name="userSettings" type="System.Configuration.UserSettingsGroup, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089">
      <section name="DockMan.Properties.Settings" type="System.Configuration.ClientSettingsSection, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" requirePermission="false" />
    </sectionGroup>
  </configSections>
  <userSettings><DockMan.Properties.Settings>
  <setting name="Url" serializeAs="String"><value>127.0.0.1</value></setting>
  <setting name="Port" serializeAs="String"><value>47001</value></setting>
  <setting name="UrlForUpdates" serializeAs="String"><value>http://127.0.0.1:47002/</value></setting>
  </DockMan.Properties.Settings></userSettings>
</configuration>
CFG
fi
export XDG_DATA_HOME=$RUN/data XDG_CONFIG_HOME=$RUN/config QUALARA_DOCKS=$RUN/docks MONO_IOMAP=all
export LD_PRELOAD=$PWD/stubs/PtyModem/libptymodem.so
if [ -n "${DISPLAY:-}" ]; then mono "$BIN/DockMan.exe" "$@"; else xvfb-run -a mono "$BIN/DockMan.exe" "$@"; fi
