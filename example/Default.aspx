<%@ Page Language="C#" %>
<%@ Register Assembly="Pelvalio.WebUI.WebSchedule.v7.1" Namespace="Infragistics.WebUI.WebSchedule" TagPrefix="ig" %>
<%@ Import Namespace="Infragistics.WebUI.Shared" %>
<%@ Import Namespace="Infragistics.WebUI.WebSchedule" %>
<script runat="server">
	// The schedule's appointments are added by the page on each request.
	protected void Page_Load(object sender, EventArgs e)
	{
		DateTime today = DateTime.UtcNow.Date;
		Info.Activities.Add(new Appointment { Subject = "Team meeting", Location = "Room 2", StartDateTimeUtc = new SmartDate(today.AddHours(9)), Duration = TimeSpan.FromHours(1), EnableReminder = true });
		Info.Activities.Add(new Appointment { Subject = "Lunch", Location = "Cafe", StartDateTimeUtc = new SmartDate(today.AddHours(12)), Duration = TimeSpan.FromMinutes(45) });
		Info.Activities.Add(new Appointment { Subject = "Review", Location = "Online", StartDateTimeUtc = new SmartDate(today.AddDays(2).AddHours(15)), Duration = TimeSpan.FromHours(2) });
	}
</script>
<!DOCTYPE html>
<html>
<head runat="server">
	<title>Week view</title>
	<script type="text/javascript">
		// Client event handlers: each writes what it saw into the log under the view.
		function weekViewInitialized(oWeekView, oEvent) { document.getElementById("log").textContent = "initialize: " + oWeekView.id; }
		function weekViewNavigated(oWeekView, oEvent, numberOfDays) { document.getElementById("log").textContent = "navigate: " + numberOfDays + " days"; }
	</script>
</head>
<body>
	<form id="Form1" runat="server">
		<ig:WebScheduleInfo ID="Info" runat="server" />
		<p id="log"></p>
		<ig:WebWeekView ID="WeekView" runat="server" WebScheduleInfoID="Info" EnableKeyboardNavigation="true">
			<ClientEvents Initialize="weekViewInitialized" NavigateNext="weekViewNavigated" NavigatePrevious="weekViewNavigated" />
		</ig:WebWeekView>
	</form>
</body>
</html>
