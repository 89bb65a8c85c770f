<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DefaultWebService.aspx.cs" Inherits="AjaxGetAndSet.DefaultWebService" %>
<!DOCTYPE html>
<html>
<head>
    <title>Employees</title>
</head>
<body>
    <form id="form1" runat="server">
        <table id="employees" border="1"></table>
        <input type="button" value="Previous" onclick="show(page - 1)" />
        <span id="pager"></span>
        <input type="button" value="Next" onclick="show(page + 1)" />
    </form>
    <script type="text/javascript">
        var page = 1, pages = 1, pageSize = 2;
        function post(method, data, done) {
            var xhr = new XMLHttpRequest();
            xhr.open("POST", "WebService/EmployeeService.asmx/" + method);
            xhr.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            xhr.onload = function () { done(xhr.responseXML); };
            xhr.send(data);
        }
        function show(index) {
            if (index < 1 || index > pages) return;
            post("GetDataPage", "pageIndex=" + index + "&pageSize=" + pageSize + "&tableName=employeeInfo&strSortFile=id", function (xml) {
                var table = document.getElementById("employees"), rows = xml.getElementsByTagName("Table");
                table.innerHTML = "";
                for (var i = 0; i < rows.length; i++) {
                    var row = table.insertRow();
                    for (var cell = rows[i].firstElementChild; cell; cell = cell.nextElementSibling)
                        row.insertCell().textContent = cell.textContent;
                }
                page = index;
                document.getElementById("pager").textContent = page + " / " + pages;
            });
        }
        post("GetTotleNumber", "", function (xml) {
            pages = Math.max(1, Math.ceil(xml.documentElement.textContent / pageSize));
            show(1);
        });
    </script>
</body>
</html>
