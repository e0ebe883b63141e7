#!/bin/sh
# Stand-in for installed copies of The Moon Project and Lost Souls: makes DIR/TMP and DIR/LS as
# the games' data folders and DIR/registry, a Mono registry for MONO_REGISTRY_PATH whose machine
# keys name them as DataPath (with backslashes) and, when given, hold the game's Language.
# Usage: stubs/install-games.sh DIR [LANGUAGE]
set -e
mkdir -p "$1"
dir=$(cd "$1" && pwd)
rm -rf "$dir/TMP" "$dir/LS" "$dir/registry"
game() {
    key="$dir/registry/LocalMachine/software/$1"
    mkdir -p "$dir/$2" "$key/basegame/filesystem"
    printf '<values><value name="DataPath" type="string">%s</value></values>\n' "$(printf %s "$dir/$2" | tr / '\\')" > "$key/basegame/filesystem/values.xml"
    if [ -n "$3" ]; then
        printf '<values><value name="Language" type="string">%s</value></values>\n' "$3" > "$key/values.xml"
    fi
}
game topware/themoonproject TMP "$2"
game "reality pump/lostsouls" LS "$2"
