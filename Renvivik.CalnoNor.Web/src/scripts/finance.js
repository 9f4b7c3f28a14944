// Client script of the finance page (fin.aspx): the instalment selector's Save sends the chosen frequency to
// finajax.ashx, which stores it for the ledger the page shows, and tells the member how that went.
(function (g) {
    var syn = g._Syn = g._Syn || {};
    syn.Finance = {
        SaveInstallmentFrequency: function (button) {
            var list = document.querySelector('select[id$="InstallmentSelectDdl"]');
            var xhr = new XMLHttpRequest();
            xhr.open('GET', 'finajax.ashx?action=saveInstallmentFrequency&installmentFrequencyCode=' + encodeURIComponent(list.value));
            xhr.onload = function () {
                var answer = JSON.parse(xhr.responseText);
                alert(answer.err === '0' ? 'Your instalment frequency has been saved.' : answer.errorMessage);
            };
            xhr.send();
        }
    };
})(window);
