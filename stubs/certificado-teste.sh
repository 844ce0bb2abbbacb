#!/usr/bin/env bash
# Makes a self-signed test certificate (ICP-Brasil-like subject) and imports it, with its private key,
# into Mono's CurrentUser\My store. Idempotent: does nothing when the store already holds it.
set -eu
SENHA=${SENHA:-1234}
NOME="EMPRESA TESTE LTDA:11222333000181"
if certmgr -list -c My 2>/dev/null | grep -q "$NOME"; then exit 0; fi
dir=$(mktemp -d)
openssl req -x509 -newkey rsa:2048 -sha256 -days 3650 -nodes -keyout "$dir/chave.pem" -out "$dir/cert.pem" \
  -subj "/C=BR/O=ICP-Brasil/OU=Teste/CN=$NOME" 2>/dev/null
openssl x509 -in "$dir/cert.pem" -outform DER -out "$dir/cert.cer"
openssl pkcs12 -export -legacy -in "$dir/cert.pem" -inkey "$dir/chave.pem" -passout "pass:$SENHA" -out "$dir/cert.pfx"
certmgr -add -c My "$dir/cert.cer" >/dev/null
certmgr -importKey -c -p "$SENHA" My "$dir/cert.pfx" >/dev/null
rm -rf "$dir"
