#!/bin/bash
# Starts the site as start.sh does, tries each job over HTTP as a user would, then stops the site.
cd "$(dirname "$0")"
log=$(mktemp)
setsid ./start.sh > "$log" 2>&1 & site=$!
trap 'kill -- -$site; wait $site' EXIT
B=http://127.0.0.1:8080 n=$RANDOM$$ pass=0 fail=0
until curl -sf $B/Home/Index > /dev/null; do
    kill -0 $site 2> /dev/null || { cat "$log"; exit 1; }
    sleep 2
done
t() { if eval "$2"; then ((pass++)); else ((fail++)); echo "FAIL: $1"; fi; }
pic=$(mktemp); echo "picture $n" > $pic

r=$(curl -sL $B/)
t "home page links" '[[ $r == *Account/Signup* && $r == *Event/CreateEvent* ]]'

e=u$n@example.org
r=$(curl -si -F Email=$e -F Password=pw$n -F securityQuestion=Pet -F SecurityAnswer=Rex -F file=@$pic\;filename=p$n.png $B/Account/Signup)
t "sign up" '[[ $r == *" 301 "*"Location: /"* ]]'
r=$(curl -s -F Email=t$e -F file=@$pic\;filename=p$n.txt $B/Account/Signup)
t "sign up with a text file" '[[ $r == *type=\"file\"* ]]'
t "check email" '[[ $(curl -s "$B/Home/CheckEmail?Email=$e") == true && $(curl -s "$B/Home/CheckEmail?Email=x$e") == false ]]'

r=$(curl -si -c $pic.j -d email=$e -d password=pw$n $B/Account/Login)
t "log in" '[[ $r == *" 301 "*"Location: /"* ]]'
r=$(curl -si -d email=$e -d password=bad $B/Account/Login)
t "wrong password" '[[ $r == *" 200 "*name=\"password\"* ]]'

r=$(curl -s -d Email=$e -d securityQuestion=Pet -d SecurityAnswer=Rex $B/Account/ForgotPassword)
t "forgotten password" '[[ $r == *pw$n* ]]'
r=$(curl -s -d Email=$e -d securityQuestion=Pet -d SecurityAnswer=Cat $B/Account/ForgotPassword)
t "wrong answer" '[[ $r != *pw$n* ]]'

t "create event needs log in" '[[ $(curl -si -F Title=A$n $B/Event/CreateEvent) == *Account/Login* ]]'
r=$(curl -si -b $pic.j -F Title="Jazz$n night" -F Description="Live$n music" -F file=@$pic\;filename=e$n.png $B/Event/CreateEvent)
t "create event" '[[ $r == *" 301 "* && $(curl -s $B/Images/e$n.png) == "picture $n" ]]'
r=$(curl -s -b $pic.j -d Title=None$n $B/Event/CreateEvent)
t "create event without file" '[[ $r == *type=\"file\"* && $(curl -s $B/Event/AllEvents) != *None$n* ]]'
r=$(curl -s -b $pic.j -F file=@$pic\;filename=e$n.txt $B/Event/CreateEvent)
t "create event with a text file" '[[ $r == *type=\"file\"* ]]'

t "all events" '[[ $(curl -s $B/Event/AllEvents) == *Jazz$n* ]]'
t "search" '[[ $(curl -s "$B/Event/AllEvents?search=Jazz$n") == *Jazz$n* && $(curl -s "$B/Event/AllEvents?search=Live$n") == *Jazz$n* && $(curl -s "$B/Event/AllEvents?search=Rock$n") != *Jazz$n* ]]'

id=$(curl -s $B/Event/AllEvents | grep -o "AnEvent/[0-9]*\">Jazz$n" | grep -o "[0-9]*" | head -1)
r=$(curl -s $B/Event/AnEvent/$id)
t "an event" '[[ $r == *Jazz$n*"/Images/e$n.png"* ]]'

echo "$pass passed, $fail failed"
[ $fail = 0 ]
