panel/Clipora.exe: src/Lanzador.cs
	mkdir -p panel
	mcs -nologo -target:winexe -optimize+ -reference:System.Windows.Forms.dll -out:$@ src/Lanzador.cs

test: panel/Clipora.exe
	xvfb-run -a sh tests/lanzador.sh

.PHONY: test
