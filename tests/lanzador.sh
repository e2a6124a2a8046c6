#!/bin/sh
# Pruebas del lanzador; se ejecutan con «make test».
exe=$PWD/panel/Clipora.exe stub=$PWD/stubs/python/pythonw.exe pasan=0 fallan=0
base=$(mktemp -d); trap 'rm -rf "$base"' EXIT
nuevo() { d=$(mktemp -d -p "$base"); cp "$exe" "$d"; mkdir "$d/python"; }
caso() { if [ "$2" = 0 ]; then pasan=$((pasan+1)); else fallan=$((fallan+1)); echo "FALLA: $1"; fi; }

# Arranque: carpeta del .exe, -m clipora y cada argumento tal cual.
nuevo; cp "$stub" "$d/python"; set -- "/tmp/mis documentos/nota.txt" "" 'di "hola"' 'dir\' 'a\"b'
sal=$(cd / && timeout 20 mono "$d/Clipora.exe" "$@"); r=$?
esp=$(printf '%s\n' "$d" -m clipora "$@")
[ $r = 0 ] && [ "$sal" = "$esp" ]; caso arranque $?

# Errores: sale la caja «Clipora», se pulsa Aceptar y devuelve 1.
caja() { timeout 20 mono "$d/Clipora.exe" & timeout 15 xdotool search --sync --name '^Clipora$' key --window %1 Return 2>/dev/null; wait $!; [ $? = 1 ]; }
nuevo; caja; caso "falta pythonw.exe" $?
nuevo; cp "$stub" "$d/python"; chmod -x "$d/python/pythonw.exe"; caja; caso "pythonw.exe no arranca" $?

echo "$pasan passed, $fallan failed"
[ $fallan = 0 ]
