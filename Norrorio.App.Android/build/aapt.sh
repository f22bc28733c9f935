#!/bin/sh
# Makes the Android head's resource ids with Debian's aapt: Resources/ is copied with lower-case
# file names (as aapt wants them), aapt writes R.txt, and R.awk turns it into the partial
# Resource classes, giving file-based names back their case. Usage: aapt.sh OUTDIR
set -e
out="$1"
rm -rf "$out/res" && mkdir -p "$out/res"
for f in Resources/*/*; do
    dir="$out/res/$(basename "$(dirname "$f")")"
    mkdir -p "$dir"
    cp "$f" "$dir/$(basename "$f" | tr 'A-Z' 'a-z')"
    basename "$f" | sed 's/\..*//'
done > "$out/names.txt"
aapt package -f -M Properties/AndroidManifest.xml -S "$out/res" -I /usr/share/android-framework-res/framework-res.apk -J "$out" --output-text-symbols "$out" -F "$out/resources.ap_"
awk -f build/R.awk "$out/names.txt" "$out/R.txt" > "$out/Resource.g.cs"
