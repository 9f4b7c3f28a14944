// Client script of the payment pages (makepayment.aspx, managestoredcards.aspx) in its plainest working form: the
// functions their start-up scripts and buttons call. The card form is sent to the bank's address the page names.
(function (g) {
    var syn = g._Syn = g._Syn || {};
    var urls = { adhoc: '', saveDetails: '', existing: '' };
    syn.Payment = syn.Payment || {};
    syn.Payment.MakePayment = {
        SetAdhocFormActionURL: function (url) { urls.adhoc = url; },
        SetSaveDetailsFormActionURL: function (url) { urls.saveDetails = url; },
        SetExistingFormActionURL: function (url) { urls.existing = url; },
        SetConfirmMessagesForMakePaymentPage: function (transactionType, leavePage, adhocAmount, amount) { },
        SetExistingSelectedCardDetails: function (cardRef, expiry, drawer) { },
        StartEventTicketsReserveTimerCountdown: function (milliseconds) { },
        // "Pay now": the card details go straight to the bank, which sends the browser back to the result page.
        SubmitAdhoc: function () {
            var form = document.forms[0];
            var type = document.querySelector('[name$="$cardType"]');
            var cardType = document.querySelector('[name$="$EPS_CARDTYPE"]');
            if (type && cardType) { cardType.value = type.value; }
            form.action = urls.adhoc;
            form.submit();
        }
    };
    function popupField() { return document.querySelector('input[name$="$hiddenFieldTransactionType"]'); }
    function popupValues() {
        var hidden = popupField();
        try { return JSON.parse(hidden && hidden.value || '{}') || {}; } catch (e) { return {}; }
    }
    syn.MakeAPaymentPopup = syn.MakeAPaymentPopup || {
        ShowMakePaymentPopupForDebtor: function () { },
        // A payment option of payments.aspx: its type, level-two option and first item go in the popup's hidden field.
        ShowMakePaymentPopupForFunds: function (transactionType, eventsSeq, description, onlinePaymentOptionLevelTwoSeq, activityLabel, items) {
            var hidden = popupField(), values = popupValues(), seqs = Object.keys(items || {});
            if (!hidden) { return; }
            values.TransactionType = transactionType;
            values.Description = description;
            values.OnlinePaymentOptionLevelTwoSeq = onlinePaymentOptionLevelTwoSeq;
            if (seqs.length) { values.OnlinePaymentOptionLevelThreeSeq = +seqs[0]; }
            hidden.value = JSON.stringify(values);
            var popup = document.querySelector('[id$="_popupPayment"]');
            if (popup) { popup.style.display = ''; }
        }
    };
    // The amount popup (its Next posts back): the amount entered goes in the popup's hidden field as the debtor
    // payment's Total, as the server reads it.
    document.addEventListener('DOMContentLoaded', function () {
        var hidden = document.querySelector('input[name$="$hiddenFieldTransactionType"]');
        var amount = document.querySelector('input[name$="$textboxAmountToPay"]');
        if (!hidden || !amount || !document.forms[0]) { return; }
        document.forms[0].addEventListener('submit', function () {
            var values = popupValues();
            if (!values.TransactionType) { values.TransactionType = 'DEB'; }
            values.Total = amount.value;
            hidden.value = JSON.stringify(values);
        });
    });
})(window);
