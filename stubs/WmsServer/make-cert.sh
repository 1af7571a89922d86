#!/usr/bin/env bash
# Makes (once) the WmsServer's self-signed certificate for 127.0.0.1/localhost in cert/ and adds it to the
# machine's trusted store, so the app's strict certificate check (SslPolicyErrors.None only) passes.
set -euo pipefail
cd "$(dirname "$0")"
SUDO=""; [ "$(id -u)" -ne 0 ] && SUDO=sudo
if ! command -v openssl >/dev/null || ! command -v update-ca-certificates >/dev/null; then
	$SUDO apt-get update -qq && $SUDO apt-get install -y -qq openssl ca-certificates >/dev/null
fi
CRT=cert/wmsserver.crt KEY=cert/wmsserver.key
# One certificate per checkout, with a subject of its own: two trusted certificates of one subject hide each other.
CHECKOUT=$(echo "$PWD" | md5sum | cut -c1-8)
mkdir -p cert
if [ -s "$CRT" ] && [ -s "$KEY" ] && openssl x509 -in "$CRT" -noout -checkend 86400 >/dev/null \
	&& openssl x509 -in "$CRT" -noout -subject | grep -q "$CHECKOUT" \
	&& openssl x509 -in "$CRT" -noout -checkip 127.0.0.1 | grep -q 'does match'; then
	echo "reusing $PWD/$CRT"
else
	cat > cert/openssl.cnf <<EOF
[req]
distinguished_name = dn
x509_extensions = v3
prompt = no
[dn]
CN = WmsServer 127.0.0.1 $CHECKOUT
[v3]
basicConstraints = critical, CA:TRUE
keyUsage = critical, digitalSignature, keyEncipherment, keyCertSign
extendedKeyUsage = serverAuth
subjectAltName = IP:127.0.0.1, DNS:localhost
subjectKeyIdentifier = hash
EOF
	openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -config cert/openssl.cnf -keyout "$KEY" -out "$CRT" 2>/dev/null
	chmod 600 "$KEY"
	echo "made $PWD/$CRT"
fi
TRUSTED=/usr/local/share/ca-certificates/wmsserver-$CHECKOUT.crt
if ! cmp -s "$CRT" "$TRUSTED"; then
	$SUDO cp "$CRT" "$TRUSTED"
	$SUDO update-ca-certificates >/dev/null 2>&1
	echo "added to the trusted store: $TRUSTED"
fi
