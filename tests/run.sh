#!/usr/bin/env bash
# Starts the site through start.sh and checks the jobs of Default.aspx and Default1.aspx over HTTP.
cd "$(dirname "$0")/.."
base=http://127.0.0.1:8080
root=src/ProgrammaticEditor/ProgrammaticEditor/ROOT
image=$(mktemp)
head -c 2000000 /dev/urandom > $image
name=test$$.jpg
pass=0 fail=0
bash start.sh &
server=$!
for i in $(seq 120); do
	curl -sf $base/Default.aspx > /dev/null && break
	kill -0 $server 2> /dev/null || break
	sleep 1
done

# post PAGE CURL-ARGS...: GETs the page and posts its form back with its state fields
post()
{
	local form=$(curl -s $base/$1) field state=()
	for field in __VIEWSTATE __EVENTVALIDATION; do
		state+=(--form-string "$field=$(sed -n "s/.*id=\"$field\" value=\"\([^\"]*\)\".*/\1/p" <<< "$form")")
	done
	curl -s $base/$1 "${state[@]}" "${@:2}"
}
result()
{
	if [ $? = 0 ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi
}

page=$(post Default.aspx -F "fileupload1=@$image;filename=$name" -F button1=Upload)
cmp -s $image $root/$name && grep -q 'color:Green;">Your file was uploaded successfully.<' <<< "$page" &&
	grep -q "value=\"$base/ROOT/$name\"" <<< "$page"
result "button1 saves the file and hands its URL to the editor"

page=$(post Default.aspx -F "fileupload1=@$image;filename=$name" -F button1=Upload)
cmp -s $image $root/2$name && grep -q "color:DarkRed;\">A file with the same name already exists.<br />Your file was saved as 2$name<" <<< "$page"
result "a second file of the same name is saved as 2<name>"

count=$(ls $root | wc -l)
page=$(post Default.aspx -F button2=Upload)
grep -q 'color:Gray;">You did not specify a file to upload.<' <<< "$page" && [ $(ls $root | wc -l) = $count ]
result "no file chosen: nothing saved"

page=$(post Default.aspx -F "fileupload1=@$image;filename=$name.txt" -F button1=Upload)
grep -q 'color:Red;">Only image files' <<< "$page" && [ $(ls $root | wc -l) = $count ]
result "a file that is no image is refused"

page=$(post Default.aspx -F "fileupload1=@$image;filename=$name" -F button2=Upload)
cmp -s $image $root/3$name && grep -q "args.imageSrc = \"$base/ROOT/3$name\";" <<< "$page" &&
	grep -q "\$find('ImageEditor1_DialogOpener').open('ImageEditor', args);" <<< "$page"
result "button2 saves the file and opens the editor on it"

page=$(post Default.aspx -F "fileupload1=@$image;filename=a\\$name" -F button2=Upload)
grep -qF "args.imageSrc = \"$base/ROOT/a\\\\$name\";" <<< "$page"
result "a backslash in the file name reaches the editor's script unchanged"

curl -s $base/Default1.aspx | grep -q 'value="~/ROOT/image1.jpg" name="textbox2" disabled="disabled"' &&
	post Default1.aspx -F button1=Set | grep -q 'name="ImageEditor1$hiddenField" value="~/ROOT/image1.jpg"'
result "Default1 hands its image path to the editor"

rm -f $root/*$name* $image
kill $server
wait
echo "$pass passed, $fail failed"
[ $fail = 0 ]
