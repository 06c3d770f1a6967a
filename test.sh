#!/usr/bin/env bash
# Starts the program as the README does, on port 8090, and uses each screen over HTTP.
cd "$(dirname "$0")"
export PORT=8090
u=http://127.0.0.1:$PORT
setsid ./run.sh > /tmp/vacina-test.log 2>&1 &
trap "kill -- -$!" EXIT
for i in $(seq 150); do curl -sf $u/Paciente > /dev/null && break; sleep 2; done
pass=0 fail=0
check() { if "${@:2}"; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi; }
q() { sqlite3 -cmd ".param set @id ${2:-0}" src/App_Data/vacina.db "$1"; }
get() { curl -s -o /tmp/page -w '%{http_code}' $u/$1; }
post() { # sends the hidden fields of $1's form (the list's, for Delete) with $2
    h=$(curl -s -c /tmp/jar -b /tmp/jar $u/${1/Delete*/} | grep -o 'name="[^"]*" type="hidden" value="[^"]*' | sed 's/name="//;s/".*"/=/' | tr '\n' '&')
    curl -s -c /tmp/jar -b /tmp/jar -o /tmp/page -w '%{http_code}' $u/$1 -d "$h$2"
}
U=$(q "INSERT INTO tb_usuario (Login) VALUES ('login-teste'); SELECT last_insert_rowid();")
P=$(q "INSERT INTO tb_posto (Nome) VALUES ('posto-teste'); SELECT last_insert_rowid();")

c=$(post Paciente/Create "Nome=Ana&DataNasc=1990-05-01&Sexo=F&CPF=1&IdUsuario=$U")
id=$(q "SELECT Id FROM tb_paciente WHERE Nome = 'Ana'")
check "patient: register" test "$c" = 302 -a -n "$id"
get Paciente > /dev/null
check "patient: list" grep -q "login-teste" /tmp/page
post Paciente/Edit/$id "Nome=Ana Maria&DataNasc=1990-05-01&Sexo=F&CPF=1&IdUsuario=$U" > /dev/null
check "patient: edit" test "$(q "SELECT Nome FROM tb_paciente WHERE Id = @id" $id)" = "Ana Maria"
check "patient: delete, not by GET" test "$(get Paciente/Delete/$id)$(post Paciente/Delete id=$id)$(q "SELECT count(*) FROM tb_paciente WHERE Id = @id" $id)" = 4043020
c=$(post Paciente/Create "Nome=X&DataNasc=x&Sexo=F&CPF=1&IdUsuario=$U")
check "patient: invalid date shown" grep -q "not valid for DataNasc" /tmp/page
check "patient: invalid not saved" test "$c$(q "SELECT count(*) FROM tb_paciente WHERE Nome = 'X'")" = 2000

c=$(post Funcionario/Create "Nome=Bia&DataNasc=1980-01-02&CPF=2&IdPosto=$P&IdUsuario=$U")
id=$(q "SELECT Id FROM tb_funcionario WHERE Nome = 'Bia'")
check "employee: register" test "$c" = 302 -a -n "$id"
get Funcionario > /dev/null
check "employee: list" grep -q "posto-teste" /tmp/page
post Funcionario/Edit/$id "Nome=Bia Lima&DataNasc=1980-01-02&CPF=2&IdPosto=$P" > /dev/null
check "employee: edit keeps its user" test "$(q "SELECT Nome, IdUsuario FROM tb_funcionario WHERE Id = @id" $id)" = "Bia Lima|$U"
check "employee: delete, not by GET" test "$(get Funcionario/Delete/$id)$(post Funcionario/Delete id=$id)$(q "SELECT count(*) FROM tb_funcionario WHERE Id = @id" $id)" = 4043020
c=$(post Funcionario/Create "Nome=X&DataNasc=&CPF=2&IdPosto=$P&IdUsuario=$U")
check "employee: empty date shown" grep -q "DataNasc field is required" /tmp/page
check "employee: invalid not saved" test "$c$(q "SELECT count(*) FROM tb_funcionario WHERE Nome = 'X'")" = 2000

for c in Paciente Funcionario; do
    for a in "get $c/Edit" "post $c/Delete"; do
        check "$a without id: 400" test "$($a)" = 400
        check "$a unknown id: 404" test "$($a/0)" = 404
    done
done
echo "$pass passed, $fail failed"
[ $fail = 0 ]
