# Stand-in for the Windows host: what a Windows machine with one browser holds in its registry
# for this program, written into Mono's file-backed registry, and the environment that Windows
# gives every program. Source it before a run: . stubs/windows-host.sh
# Keys that exist already keep their values, so typed URLs that a user added stay.

export TEMP="${TEMP:-/tmp}"
export MONO_IOMAP=all

# mono_key FOLDER DEFAULT: the key's folder with its default value, unless the key has values.
mono_key() {
    mkdir -p "$1"
    if [ -n "$2" ] && [ ! -f "$1/values.xml" ]; then
        local value=${2//'&'/'&amp;'}
        value=${value//'"'/'&quot;'}
        printf '<values><value name="" type="string">%s</value></values>\n' "$value" > "$1/values.xml"
    fi
}

mono_key "$HOME/.mono/registry/CurrentUser/software/microsoft/internet explorer" ""
mono_key "/etc/mono/registry/ClassesRoot/http/shell/open/command" '"C:\Program Files\Internet Explorer\iexplore.exe" %1'
ie="/etc/mono/registry/LocalMachine/software/clients/startmenuinternet/iexplore.exe"
mono_key "$ie" "Internet Explorer"
mono_key "$ie/shell/open/command" '"C:\Program Files\Internet Explorer\iexplore.exe"'
mono_key "$ie/defaulticon" '"C:\Program Files\Internet Explorer\iexplore.exe",-7'
unset ie; unset -f mono_key
