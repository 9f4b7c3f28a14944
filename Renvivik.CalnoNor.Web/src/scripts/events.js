// Client script of the events page (events.aspx) in its plainest working form: the functions its grid buttons and
// its start-up script call. The apology is sent to Events_ajax.ashx (action SaveStatus); attending opens the payment popup.
(function (g) {
    var syn = g._Syn = g._Syn || {};
    syn.Events = {
        Tickets: {
            // the Close button of an expanded row: reloads the page, which binds the grid with its rows collapsed
            CloseRow: function () { g.location.href = g.location.href; }
        },
        Status: {
            confirmMessage: '',
            SetApologyConfirmationMessage: function (message) { syn.Events.Status.confirmMessage = message; },
            SetApology: function (communityID, eventsSeq, onlinePaymentOptionLevelTwoSeq) {
                var msg = syn.Events.Status.confirmMessage;
                if (msg && !g.confirm(msg)) { return; }
                var xhr = new XMLHttpRequest();
                xhr.open('POST', 'Events_ajax.ashx', true);
                xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
                xhr.onload = function () {
                    if (xhr.status === 200) { g.location.href = g.location.href; }
                    else { try { g.alert(JSON.parse(xhr.responseText).ServerMessage); } catch (e) { g.alert('The status could not be saved.'); } }
                };
                xhr.send('action=SaveStatus&CommunityID=' + encodeURIComponent(communityID) + '&EventsSeq=' + encodeURIComponent(eventsSeq)
                    + '&EventStatusSynergyMeaning=APOLOGY&OnlinePaymentOptionLevelTwoSeq=' + encodeURIComponent(onlinePaymentOptionLevelTwoSeq) + '&Comment=');
            }
        }
    };
    // The attend button: shows the payment popup for the event (its options come as the event's JSON).
    syn.MakeAPaymentPopup = syn.MakeAPaymentPopup || {
        ShowMakePaymentPopupForEvents: function (transactionType, categoryDescription, onlinePaymentOptionLevelTwoSeq, activityLabel, amountPaid, eventInfo) {
            if (g.hiddenFieldTransactionType && g.hiddenFieldTransactionType.Set) {
                g.hiddenFieldTransactionType.Set('TransactionType', transactionType);
                g.hiddenFieldTransactionType.Set('OnlinePaymentOptionLevelTwoSeq', onlinePaymentOptionLevelTwoSeq);
                g.hiddenFieldTransactionType.Set('EventInfo', JSON.stringify(eventInfo));
            }
            if (g.popupPayment && g.popupPayment.Show) { g.popupPayment.Show(); }
        }
    };
})(window);
