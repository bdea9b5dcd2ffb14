#!/usr/bin/env bash
# Packs the config tables of this folder (ConfigXxx.txt: tab-separated, a header row of field names, an optional
# comment row) into the Config bundle that ConfigManager loads: each table AES-encrypted as AesSecret decrypts it.
set -euo pipefail
shopt -s nullglob
here=$(cd "$(dirname "$0")" && pwd)
out="$here/../StreamingAssets/Config.assetbundle"
key=$(printf 'LiarDice@Config#Table$Aes256Key!' | od -An -tx1 | tr -d ' \n')
iv=$(printf 'DiceCfgTable#IV0' | od -An -tx1 | tr -d ' \n')
{
	for f in "$here"/Config*.txt; do
		echo "@TextAsset $(basename "$f" .txt)"
		openssl enc -aes-256-cbc -K "$key" -iv "$iv" -base64 -A < "$f"
		echo
	done
} > "$out.tmp"
mv "$out.tmp" "$out"
