#!/bin/bash
# Starts the site, checks its jobs over HTTP, stops the site; the last line counts the checks.
cd "$(dirname "$0")"
./run.sh &> /dev/null & trap "kill $!" EXIT
site=http://127.0.0.1:8080
url=$site/TestBillDesk.aspx back=http://127.0.0.1/return.aspx
for i in $(seq 120); do curl -sf -o /dev/null $url && break; sleep 1; done
pass=0 fail=0
check() { if eval "$2"; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi; }
value() { grep -o "<input[^>]*id=\"$1\"[^>]*>" <<<"$page" | sed 's/.*value="\([^"]*\)".*/\1/'; }

page=$(curl -s -w '%{http_code}' -d txnRefNo=TXN1001 -d amount=250.50 --data-urlencode returnURL=$back $url)
bank=$(value txtBankRefNo)
check "payment request" '[[ $page == *200 && $(value txtAmount) == 250.50 && $(value txtTxnRefNo) == TXN1001 && $bank == BDRESP* && $(value hidReturnURL) == $back ]]'

form=(-d btnSubmit=Submit)
for f in __VIEWSTATE __EVENTVALIDATION txtAmount txtTxnRefNo txtBankRefNo hidReturnURL; do form+=(--data-urlencode "$f=$(value $f)"); done
got=$(curl -s -o /dev/null -w '%{http_code} %{redirect_url}' "${form[@]}" $url)
d=$(date +%m:%d:%Y)
check "submit" '[[ $got == "302 $back?msg=MerchantID|CustomerID|TXN1001|$bank|255.5|BankID|BankMerchantID|TxnType|CurrencyName|ItemCode|SecurityType|SecurityID|SecurityPassword|$d|AuthStatus|SettlementType|AdditionalInfo1|AdditionalInfo2|AdditionalInfo3|AdditionalInfo4|AdditionalInfo5|AdditionalInfo6|250.50|0300|Success|TXN1001^$bank^$d" ]]'

log=src/App_Data/Logs/PG.log
lines=$(wc -l < $log)
got=$(curl -s -o /dev/null -w '%{http_code} %{redirect_url}' $url)
check "bad request" '[[ $got == "302 "*/Error.aspx && $(tail -n +$((lines + 1)) $log) == *"TestBillDesk.aspx | Page_Load |"* && $(curl -s -o /dev/null -w %{http_code} $site/Error.aspx) == 200 ]]'

echo "$pass passed, $fail failed"
[ $fail = 0 ]
