#!/usr/bin/env bash
# Installs what the build and every run need, and links the embedded Firebird engine as
# libfbembed.so into native/ (put on LD_LIBRARY_PATH by the start commands and the tests).
set -e
here="$(cd "$(dirname "$0")" && pwd)"
export DEBIAN_FRONTEND=noninteractive
pkgs="mono-complete libgdiplus xvfb firebird3.0-server-core libfbclient2 libreoffice-impress poppler-utils"
if ! dpkg -s $pkgs >/dev/null 2>&1; then
  apt-get update -q
  apt-get install -y -q --no-install-recommends $pkgs
fi
mkdir -p "$here/native"
lib=$(ls /usr/lib/*-linux-gnu/libfbclient.so.2 | head -n 1)
ln -sf "$lib" "$here/native/libfbembed.so"
