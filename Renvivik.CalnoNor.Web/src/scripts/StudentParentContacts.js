// Client script of the class contacts page (studentparentcontacts.aspx) in its plainest working form: the functions its
// markup calls. The filter box (TextBoxContactsFilter) shows the grid's rows whose student's name holds the text typed;
// Print opens the class list of the page method RenderReport (studentID, fileYear of txtStdId / txtFileYear, the filter
// as the grid's filter expression, 'undefined' for none) in a window and prints it.
(function (g) {
    var syn = g._Syn = g._Syn || {};
    function input(id) { return document.querySelector('input[id$="' + id + '"]'); }
    syn.StudentParentContacts = {
        Filter: function () {
            var text = input('TextBoxContactsFilter').value.toLowerCase();
            var rows = document.querySelectorAll('[data-dx-name="GridViewContacts"] tr.dxgvDataRow');
            Array.prototype.forEach.call(rows, function (r) {
                r.style.display = r.cells[0].textContent.toLowerCase().indexOf(text) < 0 ? 'none' : '';
            });
        },
        Print: function () {
            var text = input('TextBoxContactsFilter').value;
            var xhr = new XMLHttpRequest();
            xhr.open('POST', 'studentparentcontacts.aspx/RenderReport', true);
            xhr.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
            xhr.onload = function () {
                if (xhr.status !== 200) { g.alert('The class list could not be made.'); return; }
                var w = g.open('', '_blank');
                w.document.write(JSON.parse(xhr.responseText).d);
                w.document.close();
                w.print();
            };
            xhr.send(JSON.stringify({
                studentID: parseInt(input('txtStdId').value, 10), fileYear: parseInt(input('txtFileYear').value, 10),
                filterStr: text ? "Contains([StudentName], '" + text.replace(/'/g, "''") + "')" : 'undefined'
            }));
        }
    };
})(window);
