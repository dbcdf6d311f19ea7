#!/bin/sh
# Uploads a small image as ImageServiceLib's clients do: BeginUploadImage, PutNextImageBlock per block,
# EndUploadImage, each a SOAP 1.2 envelope with WS-Addressing headers posted with curl.
# Usage: examples/upload.sh URL [TO]
#   URL: where each message is posted (the image service, or a router in front of it)
#   TO:  the message's To header; the image service's address unless given
URL=${1:?usage: $0 URL [TO]}
TO=${2:-http://router-host.example/wcf/example/reliablemessaging/testbed/http}
NS=http://www.sample-site.example/wcf/example/reliablemessaging/testbed
# A 16x16 PNG, drawn at each corner of a 32x32 image.
PNG=iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAIAAACQkWg2AAAAJElEQVR42mP438MAR3I2J+AIlzjDINRAjCJk8cGoYTQeBoUGAMBEVpCccxLSAAAAAElFTkSuQmCC
FAILED=0

post() { # operation, body
    REPLY=$(curl -sS -w '\n%{http_code}' -H "Content-Type: application/soap+xml; charset=utf-8; action=\"$NS/IImageService/$1\"" \
        --data-binary @- "$URL" <<EOF
<s:Envelope xmlns:s="http://www.w3.org/2003/05/soap-envelope" xmlns:a="http://www.w3.org/2005/08/addressing"><s:Header><a:Action s:mustUnderstand="1">$NS/IImageService/$1</a:Action><a:MessageID>urn:uuid:$(cat /proc/sys/kernel/random/uuid)</a:MessageID><a:ReplyTo><a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address></a:ReplyTo><a:To s:mustUnderstand="1">$TO</a:To></s:Header><s:Body><$1 xmlns="$NS" xmlns:d="$NS/data">$2</$1></s:Body></s:Envelope>
EOF
)
    CODE=$(echo "$REPLY" | tail -n 1)
    echo "$1: HTTP $CODE"
    # A fault, or the empty 500 of a dropped message.
    case "$REPLY" in *Fault*|500) echo "$REPLY" | sed '$d'; FAILED=1 ;; esac
    [ "$CODE" = 200 ] || FAILED=1
}

# PixelFormat 2498570 is Format32bppArgb.
post BeginUploadImage "<info><d:BlockCount>4</d:BlockCount><d:Height>32</d:Height><d:Name>upload.png</d:Name><d:PixelFormat>2498570</d:PixelFormat><d:Width>32</d:Width></info>"
for XY in "0 0" "16 0" "0 16" "16 16"; do
    set -- $XY
    post PutNextImageBlock "<block><d:Data>$PNG</d:Data><d:Height>16</d:Height><d:Width>16</d:Width><d:X>$1</d:X><d:Y>$2</d:Y></block>"
done
post EndUploadImage ""
exit $FAILED
