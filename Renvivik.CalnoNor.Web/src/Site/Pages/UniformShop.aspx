<%@ Page Language="C#" %>
<%-- A school's own page (~/Site/Pages): the menu tool's "New menu item" offers it as a custom page. --%>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Uniform Shop</title>
    <link rel="stylesheet" type="text/css" href="../../CSS/portal.css" />
</head>
<body>
    <div class="CustomPage UniformShop">
        <h2>Uniform Shop</h2>
        <p>The uniform shop is open on Tuesdays and Thursdays, 8am to 10am, in the library building.</p>
        <p><a href="../../intro.aspx">Back to the portal</a></p>
    </div>
</body>
</html>
