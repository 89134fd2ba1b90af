#!/bin/sh
# Setup for the stand-ins of the hosts this machine lacks: marks IIS 10 as installed in Mono's registry
# (HKLM\SOFTWARE\Microsoft\InetStp, MajorVersion = 10) and registers W3SVC as running in the service stand-in.
# Folder of the IIS and service stand-ins: $IIS_STANDIN_DIR (default ~/.local/share/iis-standin).
# Mono's machine registry: $MONO_REGISTRY_PATH (default /etc/mono/registry, writable by root only).
set -e
dir="${IIS_STANDIN_DIR:-${XDG_DATA_HOME:-$HOME/.local/share}/iis-standin}"
mkdir -p "$dir"
services="$dir/services.txt"
touch "$services"
if grep -qi '^W3SVC=' "$services"; then
    sed -i 's/^\([Ww]3[Ss][Vv][Cc]\)=.*/\1=Running/' "$services"
else
    echo "W3SVC=Running" >> "$services"
fi

key="${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/software/microsoft/inetstp"
mkdir -p "$key"
cat > "$key/values.xml" <<'XML'
<values>
<value name="MajorVersion"
type="int">10</value>
</values>
XML
echo "IIS stand-in folder: $dir"
