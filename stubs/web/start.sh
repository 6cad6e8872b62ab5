#!/usr/bin/env bash
# Stand-in for the vendor's web server, www.vendor.example: serves the files in site/ (the update
# and firmware lists, the firmware, language files and the advertisement) on port 80 of this
# machine, and points the host names the program uses at this machine with /etc/hosts lines.
# www.google.com, which the program pings to tell whether it is online (the map pages are shown
# only then), is pointed here as well when it does not resolve to anything else. Needs root.
# Runs in the foreground until it is stopped (Ctrl+C or kill).
set -euo pipefail
cd "$(dirname "$0")"
for host in www.vendor.example www.google.com; do
    getent hosts "$host" >/dev/null || echo "127.0.0.1 $host" >> /etc/hosts
done
exec python3 -m http.server 80 --bind 127.0.0.1 --directory site
