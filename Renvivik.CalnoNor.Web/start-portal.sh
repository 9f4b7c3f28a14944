#!/bin/bash
# Builds and starts the community portal (Renvivik.CalnoNor.Web) on this machine: the site root is src/ (markup beside the code-behind,
# so the code's "~/userControls/..." paths meet their files), bin/ is built into it; MariaDB with the product's database and the SQL Server stand-in
# (stubs/SqlServer/start.sh), an SMTP sink (python3-aiosmtpd, mails as files in .build/run/portal/mail/new),
# the config file creator (CreateConfigCommandLine) writing SynCommPortal.xml and its registry value, mono-fastcgi-server4 and nginx.
# Address: http://127.0.0.1:${PORTAL_PORT:-8080}/login.aspx. Idempotent: what already runs is left running;
# the site is rebuilt (and its web host restarted) when a .cs file is newer than its assembly or with "restart";
# "start-portal.sh stop" stops what it started. PORTAL_SITE and PORTAL_RUN (with the ports) start a second instance. (Mono 6.8's MONO_IOMAP maps backslashes, not letter case: see 3b.)
set -e
PART=$(cd "$(dirname "$0")" && pwd)
SITE=${PORTAL_SITE:-$PART/src}
ROOT=$(cd "$PART/.." && pwd)
PORT=${PORTAL_PORT:-8080}
FCGI_PORT=${PORTAL_FCGI_PORT:-9009}
SMTP_PORT=${PORTAL_SMTP_PORT:-2525}
RUN=${PORTAL_RUN:-$ROOT/.build/run/portal}
export MONO_IOMAP=all
# the portal keeps its own registry folder, so tools run elsewhere (tests) cannot move its config file
export MONO_REGISTRY_PATH="$RUN/registry"
mkdir -p "$RUN" "$RUN/mail/tmp" "$RUN/mail/new" "$RUN/mail/cur" "$RUN/config" "$MONO_REGISTRY_PATH"
listening() { bash -c "exec 3<>/dev/tcp/127.0.0.1/$1" 2>/dev/null; }
stop_pid() {   # stops a process this script started and waits until it has gone
  local pid; pid=$(cat "$RUN/$1.pid" 2>/dev/null) || return 0; rm -f "$RUN/$1.pid"
  kill "$pid" 2>/dev/null || return 0
  for _ in $(seq 50); do kill -0 "$pid" 2>/dev/null || return 0; sleep 0.2; done
}

if [ "$1" = "stop" ]; then
  [ -f "$RUN/nginx.pid" ] && nginx -c "$RUN/nginx.conf" -s stop 2>/dev/null || true
  stop_pid fastcgi || true; stop_pid smtp || true; stop_pid nab || true; stop_pid d2l || true; stop_pid coreapi || true; stop_pid samlidp || true
  echo "portal stopped (MariaDB and the SQL Server stand-in keep running)"; exit 0
fi

# 1. The database: MariaDB, the product's databases (Renvivik.Database/sql) and the SQL Server stand-in.
bash "$ROOT/stubs/SqlServer/start.sh"

# 2. The SMTP sink: every mail the portal sends lands as one file in $RUN/mail/new (Maildir).
if ! listening "$SMTP_PORT"; then
  nohup /usr/bin/python3 -m aiosmtpd -n -l "127.0.0.1:$SMTP_PORT" -c aiosmtpd.handlers.Mailbox "$RUN/mail" >"$RUN/smtp.log" 2>&1 &
  echo $! > "$RUN/smtp.pid"
  i=0; until listening "$SMTP_PORT"; do i=$((i+1)); [ $i -gt 20 ] && { cat "$RUN/smtp.log" >&2; exit 1; }; sleep 0.5; done
fi

# 2b. The payment gateway: the NAB Transact stand-in (stubs/NabTransact, declines every card) on the port the database's
#     config names (CommunityPortal|Payment|NAB|Test|…: 127.0.0.1:18091); one for all instances.
if ! listening 18091; then
  ARTIFACTS_TAG=${ARTIFACTS_TAG:-portal} dotnet build "$ROOT/stubs/NabTransact/NabTransact.csproj" -o "$RUN/nab" -nologo -v q >"$RUN/nab-build.log" 2>&1 \
    && { nohup mono "$RUN/nab/NabTransactStandIn.exe" 18091 >"$RUN/nab.log" 2>&1 & echo $! > "$RUN/nab.pid"; } \
    || echo "the NAB Transact stand-in did not build, see $RUN/nab-build.log" >&2
fi

# 2c. The sign-in and API services: the D2L GUID service stand-in (stubs/D2L) and the Core API token server
#     stand-in (stubs/CoreApi) on the ports the database's config names (CommunityPortal|Authentication|
#     SingleSignOn|WebServiceURL: 127.0.0.1:18096; Middleware|Core|URL: 127.0.0.1:8090); one each for all instances.
for standin in "D2L d2l 18096" "CoreApi coreapi 8090"; do
  read -r name run port <<<"$standin"
  if ! listening "$port"; then
    ARTIFACTS_TAG=${ARTIFACTS_TAG:-portal} dotnet build "$ROOT/stubs/$name/$name.csproj" -o "$RUN/$run" -nologo -v q >"$RUN/$run-build.log" 2>&1 \
      && { nohup mono "$RUN/$run/${name}StandIn.exe" "$port" >"$RUN/$run.log" 2>&1 & echo $! > "$RUN/$run.pid"; } \
      || echo "the $name stand-in did not build, see $RUN/$run-build.log" >&2
  fi
done

# 3. The site: bin/ built into the site root (the web host loads the assemblies from there).
DLL="$SITE/bin/Renvivik.CalnoNor.Web.dll"
if [ ! -f "$DLL" ] || [ "$1" = "restart" ] || [ -n "$(find "$ROOT" -path "$ROOT/.build" -prune -o -path '*/bin' -prune -o -path '*/obj' -prune -o -name '*.cs' -newer "$DLL" -print | head -1)" ]; then
  ARTIFACTS_TAG=${ARTIFACTS_TAG:-portal} dotnet build "$PART/Renvivik.CalnoNor.Web.csproj" -o "$SITE/bin" -nologo -v q >"$RUN/build.log" 2>&1 \
    || { grep -E "error" "$RUN/build.log" | sort -u | head -40 >&2; echo "portal build failed, see $RUN/build.log" >&2; exit 1; }
  stop_pid fastcgi || true
fi

# 3b. Letter case: the code names some files in another case than they have (Windows paths are case-blind, Linux's
#     are not): the master page loads ~/UserControls/UctrlLogin.ascx, the login redirects go to ~/Login.aspx, the calendar icon and menu to Calendar.aspx,
#     the custom styles are read from ~/Site/css of the ~/Site/CSS folder the code makes, the class contacts page links
#     Scripts/StudentParentContacts.js of the scripts folder, the action centre its icons from ~/Images/ActionCentre of images.
for alias in "UserControls/UctrlLogin.ascx:../userControls/uctrlLogin.ascx" "Login.aspx:login.aspx" "Calendar.aspx:calendar.aspx" "Site/css:CSS" "Scripts:scripts" "Images:images"; do
  [ -e "$SITE/${alias%%:*}" ] || { mkdir -p "$(dirname "$SITE/${alias%%:*}")"; ln -s "${alias#*:}" "$SITE/${alias%%:*}"; }
done

# 3c. jQuery, which the pages' and the managers' scripts are written against: the pinned version from the npm registry,
#     copied into the site's scripts folder (git-ignored) when that file is not of this version.
JQUERY_VERSION=3.8.0
if ! head -c 40 "$SITE/scripts/jquery.min.js" 2>/dev/null | grep -q "jQuery v$JQUERY_VERSION "; then
  npm install --prefix "$RUN/npm" --no-save --no-audit --no-fund "jquery@$JQUERY_VERSION" >"$RUN/npm.log" 2>&1 || { cat "$RUN/npm.log" >&2; exit 1; }
  cp "$RUN/npm/node_modules/jquery/dist/jquery.min.js" "$SITE/scripts/jquery.min.js"
fi

# 4. The portal's config file, written by the config file creator (CreateConfigCommandLine) as for a school: its folder is the
#    registry value "Config File Directory" (set here to $RUN/config), the tool finds the portal by the web
#    assembly in ../bin of its working folder and fills the file from the database's accounts.
CFGTOOL="$RUN/cfgtool/CreateConfigCommandLine.exe"
if [ ! -f "$CFGTOOL" ]; then
  ARTIFACTS_TAG=${ARTIFACTS_TAG:-portal} dotnet build "$ROOT/CreateConfigCommandLine/CreateConfigCommandLine.csproj" -o "$RUN/cfgtool" -nologo -v q >"$RUN/cfgtool-build.log" 2>&1 \
    || { cat "$RUN/cfgtool-build.log" >&2; exit 1; }
fi
REGDIR="$MONO_REGISTRY_PATH/LocalMachine/software/wow6432node/prilanex/syncommportal"
if [ ! -f "$REGDIR/values.xml" ]; then
  mkdir -p "$REGDIR"
  printf '<values>\n<value name="Config File Directory"\ntype="string">%s</value>\n</values>\n' "$RUN/config" > "$REGDIR/values.xml"
fi
if [ ! -f "$RUN/config/SynCommPortal.xml" ]; then
  (cd "$SITE/bin" && mono "$CFGTOOL" /SERVERNAME=127.0.0.1,14330 /DBNAME=Renvivik /LOGINTRUSTEDAUTH=N /LOGINUSERNAME=sa "/LOGINPASSWORD=Renvivik#Sa2026" /CONSOLELOG=Y) >"$RUN/cfgtool.log" 2>&1 \
    || { cat "$RUN/cfgtool.log" >&2; exit 1; }
  [ -f "$RUN/config/SynCommPortal.xml" ] || { cat "$RUN/cfgtool.log" >&2; echo "SynCommPortal.xml was not written" >&2; exit 1; }
fi
# the report designs (repdis.aspx) are the site's Reports folder
sed -i "s|<ReportsPath>[^<]*<|<ReportsPath>$SITE/Reports<|" "$RUN/config/SynCommPortal.xml"

# 4b. SAML sign-on to try: the SAML identity provider stand-in (stubs/SamlIdP, signs a member in by login name) on
#     127.0.0.1:18097, one for all instances, and a second config file SamlIdP.xml beside SynCommPortal.xml naming it (login
#     mode 14), used only through login.aspx?cfg=SamlIdP (SynCommPortal.xml and the database stay as they are); the IdP's
#     certificate and the portal's own SAML signing key (made here once, test-only, no password) go into the site's App_Data.
IDP="$ROOT/.build/run/samlidp"
if ! listening 18097; then
  ARTIFACTS_TAG=${ARTIFACTS_TAG:-portal} dotnet build "$ROOT/stubs/SamlIdP/SamlIdP.csproj" -o "$IDP" -nologo -v q >"$RUN/samlidp-build.log" 2>&1 \
    && { nohup mono "$IDP/SamlIdPStandIn.exe" 18097 "$IDP" >"$RUN/samlidp.log" 2>&1 & echo $! > "$RUN/samlidp.pid"; } \
    || echo "the SAML IdP stand-in did not build, see $RUN/samlidp-build.log" >&2
  i=0; until listening 18097 || [ $i -gt 20 ]; do i=$((i+1)); sleep 0.5; done
fi
mkdir -p "$SITE/App_Data"; cp "$IDP/idp.cer" "$SITE/App_Data/SamlIdP.cer" 2>/dev/null || true
[ -f "$SITE/App_Data/SamlIdP-sp.pfx" ] || { openssl req -x509 -newkey rsa:2048 -nodes -subj "/CN=Renvivik portal SAML signing (test only)" -days 36500 \
  -keyout "$RUN/saml-sp.key" -out "$RUN/saml-sp.crt" 2>/dev/null && openssl pkcs12 -export -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1 \
  -passout pass: -inkey "$RUN/saml-sp.key" -in "$RUN/saml-sp.crt" -out "$SITE/App_Data/SamlIdP-sp.pfx"; }
sed -E -e "s|<([A-Za-z0-9_]+) */>|<\1></\1>|g" -e "s|<AuthenticationMode>[^<]*<|<AuthenticationMode>14<|" -e "s|<SAMLLoginDestination>[^<]*<|<SAMLLoginDestination>http://127.0.0.1:18097/sso<|" \
    -e "s|<SAMLLogoutDestination>[^<]*<|<SAMLLogoutDestination>http://127.0.0.1:18097/slo<|" -e "s|<SAMLIDPUserHomePageUrl>[^<]*<|<SAMLIDPUserHomePageUrl>http://127.0.0.1:18097/<|" \
    -e "s|<SAMLLoginX509CertificatePath>[^<]*<|<SAMLLoginX509CertificatePath>~/App_Data/SamlIdP.cer<|" \
    -e "s|<SAMLLogoutX509CertificatePath>[^<]*<|<SAMLLogoutX509CertificatePath>~/App_Data/SamlIdP-sp.pfx<|" \
    -e "s|<SAMLSPIssuer>[^<]*<|<SAMLSPIssuer>http://127.0.0.1:$PORT/login.aspx?cfg=SamlIdP<|" "$RUN/config/SynCommPortal.xml" > "$RUN/config/SamlIdP.xml"

# 5. The web host: mono-fastcgi-server4 with the site, nginx in front on 127.0.0.1:$PORT. The server is started as a
#    simple command in the background, so its pid is the one "stop" ends (not that of a subshell around it).
if ! listening "$FCGI_PORT"; then
  (cd "$SITE" || exit 1; nohup fastcgi-mono-server4 "/applications=/:$SITE" "/socket=tcp:127.0.0.1:$FCGI_PORT" /loglevels=Standard \
     >"$RUN/fastcgi.log" 2>&1 & echo $! > "$RUN/fastcgi.pid")
  i=0; until listening "$FCGI_PORT"; do i=$((i+1)); [ $i -gt 30 ] && { cat "$RUN/fastcgi.log" >&2; exit 1; }; sleep 0.5; done
fi
cat > "$RUN/nginx.conf" <<EOF
# nginx in front of mono-fastcgi-server4 for the community portal (written by Renvivik.CalnoNor.Web/start-portal.sh)
daemon on;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 64; }
http {
    include /etc/nginx/mime.types;
    access_log $RUN/nginx-access.log;
    client_body_temp_path $RUN/nginx-tmp;
    fastcgi_temp_path $RUN/nginx-tmp;
    proxy_temp_path $RUN/nginx-tmp;
    uwsgi_temp_path $RUN/nginx-tmp;
    scgi_temp_path $RUN/nginx-tmp;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE;
        index login.aspx;
        location / {
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
            include /etc/nginx/fastcgi_params;
            # the host with this server's port (Debian's fastcgi_params pass \$host, without it): the site's own redirects keep the port
            fastcgi_param HTTP_HOST \$host:\$server_port;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_read_timeout 300;
        }
    }
}
EOF
mkdir -p "$RUN/nginx-tmp"
if ! listening "$PORT"; then
  nginx -c "$RUN/nginx.conf"
  i=0; until listening "$PORT"; do i=$((i+1)); [ $i -gt 20 ] && { cat "$RUN/nginx-error.log" >&2; exit 1; }; sleep 0.5; done
fi
# The first request compiles the markup; wait for it so callers meet a warm site.
curl -s -o /dev/null -m 300 "http://127.0.0.1:$PORT/login.aspx" || true
echo "portal on http://127.0.0.1:$PORT/login.aspx (mails in $RUN/mail/new, logs in $RUN)"
