#!/bin/bash
# Starts the Configurator against the stand-in instrument (a 9200, or $MODEL) on 127.0.0.1:502.
# Installs what is missing (Debian's packages) and builds when bin/ has no program yet.
cd "$(dirname "$0")"
MODEL=${MODEL:-9200}
missing=""
command -v mono >/dev/null && command -v mcs >/dev/null || missing="$missing mono-devel"
command -v csharp >/dev/null || missing="$missing mono-csharp-shell"
[ -n "$DISPLAY" ] || command -v xvfb-run >/dev/null || missing="$missing xvfb"
[ -n "$DISPLAY" ] || command -v xauth >/dev/null || missing="$missing xauth"
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi
[ -f bin/Configurator.exe ] && [ -f bin/Instrument.exe ] || dotnet build Configurator.sln -nologo -v q || exit 1

# The stand-in instrument, unless something already listens on 502; --udp answers the device search.
up() { (exec 3<>/dev/tcp/127.0.0.1/502) 2>/dev/null; }
if ! up; then
    mono bin/Instrument.exe --model "$MODEL" --firmware 1.23 --tcp 502 --udp 30718 &
    instrument=$!
    trap 'kill $instrument' EXIT
    for i in $(seq 50); do up && break; sleep 0.2; done
fi

# The data path: bin/ on the first run, else the DataPath of the settings the program saved.
settings="${XDG_DATA_HOME:-$HOME/.local/share}/Configurator/Configurator/2.0.0.1/Configurator.xml"
data="$PWD/bin"
[ -f "$settings" ] && data=$(sed -n 's:.*<DataPath>\(.*\)</DataPath>.*:\1:p' "$settings" | tr '\\' / | sed 's:/*$::')
# The stand-in's device file, only when the data path holds no devices yet.
if ! ls "$data"/Devices/*.Device >/dev/null 2>&1; then
    mkdir -p "$data/Devices"
    if [ "$MODEL" = 9200 ]; then
        cp "stubs/Devices/Stand-in 9200.Device" "$data/Devices/"
    else
        # The 9200's file as another model: its type and name, and the model's default menus as Options > Settings
        # gives them (Exit, for Global.I leaves a thread of its own running).
        csharp -r:bin/Configurator.exe -r:bin/JalriTec.dll -e "
            var s = new System.Xml.Serialization.XmlSerializer(typeof(Configurator.Controller));
            var c = (Configurator.Controller)s.Deserialize(new System.IO.StreamReader(\"stubs/Devices/Stand-in 9200.Device\"));
            c.type = $MODEL;
            c.common_name = \"Stand-in $MODEL\";
            c.UpdateMenus(Configurator.Global.I.GetDefaultMenu(Configurator.LoginLevel.NLI, c.type),
                Configurator.Global.I.GetDefaultMenu(Configurator.LoginLevel.supervisor, c.type),
                Configurator.Global.I.GetDefaultMenu(Configurator.LoginLevel.administrator, c.type), false);
            using (var w = new System.IO.StreamWriter(@\"$data/Devices/Stand-in $MODEL.Device\")) s.Serialize(w, c);
            Environment.Exit(0);" </dev/null
    fi
fi

# The program's own folder as the current directory, as on Windows: the legacy files are read from there.
cd bin
export MONO_IOMAP=all
if [ -n "$DISPLAY" ]; then
    mono Configurator.exe "$@"
else
    xvfb-run -a mono Configurator.exe "$@"
fi
