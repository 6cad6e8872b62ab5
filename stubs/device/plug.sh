#!/usr/bin/env bash
# Stand-in for plugging an Altis USB device into this machine (the devices are small USB disks
# labelled AE_DISK). A copy of one of the device folders beside this script is bind-mounted at
# /media/bellerio/<slot>/AE_DISK, or at ".../AE_DISK   B" for a device that runs its backup
# firmware, where the program's drive scan finds it. Needs root.
#   plug.sh <v4|micro|nano|gps> [slot] [backup]  plug in a fresh copy (slot 1 by default)
#   plug.sh unplug [slot]                         pull it out (the copy stays)
#   plug.sh replug [slot]                         plug the same copy in again
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
work=/var/tmp/bellerio-devices
media=/media/bellerio

mountpoint_of() { ls -d "$media/$1"/AE_DISK* 2>/dev/null | head -n 1; }

case "${1:-}" in
    v4|micro|nano|gps)
        slot=${2:-1}
        label=AE_DISK; [ "${3:-}" = backup ] && label="AE_DISK   B"
        "$0" unplug "$slot" 2>/dev/null || true
        rm -rf "${work:?}/$slot" "${media:?}/$slot"
        mkdir -p "$work/$slot" "$media/$slot/$label"
        cp "$here/$1"/* "$work/$slot/"
        mount --bind "$work/$slot" "$media/$slot/$label"
        echo "$1 plugged in at $media/$slot/$label" ;;
    unplug)
        point=$(mountpoint_of "${2:-1}")
        [ -n "$point" ] && mountpoint -q "$point" && umount "$point"
        echo "unplugged slot ${2:-1}" ;;
    replug)
        point=$(mountpoint_of "${2:-1}")
        mount --bind "$work/${2:-1}" "$point"
        echo "plugged in again at $point" ;;
    *)
        sed -n '2,9p' "$0"; exit 2 ;;
esac
