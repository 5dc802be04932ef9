#!/bin/bash
# Stand-in for the Windows product id on Linux. FrontPage.getProductID reads the value ProductId of
# HKEY_LOCAL_MACHINE\Software\Microsoft\Windows NT\CurrentVersion, which Windows sets at install
# time and Mono's registry (/etc/mono/registry) does not have. When it is absent, this writes one,
# made from this machine's /etc/machine-id in the usual five groups of five characters. It makes no
# unlock code and registers nothing: the key to register is still shown and checked as before.
set -euo pipefail

id=$(tr -d '\n' < /etc/machine-id | tr 'a-f' 'A-F')
product_id="${id:0:5}-${id:5:5}-${id:10:5}-${id:15:5}"

csharp -e "
var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@\"Software\\Microsoft\\Windows NT\\CurrentVersion\");
if (key.GetValue(\"ProductId\") == null) key.SetValue(\"ProductId\", \"$product_id\");
key.Close();
"
