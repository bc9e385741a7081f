// The week view's client object, created by the control script that the server renders after the frame.
// props, by position: CaptionHeaderVisible, EnableAutoActivityDialog, schedule info id, control style,
// caption header style, day area style, NavigationAnimation, Section508Compliant, EnableKeyboardNavigation,
// UniqueID. events: the name of the global function that handles each client event.
function ig_WebWeekView(id, props, events)
{
	var view = this;
	this.id = id;
	this.element = document.getElementById(id);
	this.captionHeaderVisible = props[0];
	this.enableAutoActivityDialog = props[1];
	this.webScheduleInfoID = props[2];
	this.cssClass = props[3];
	this.captionHeaderCssClass = props[4];
	this.dayAreaCssClass = props[5];
	this.navigationAnimation = props[6];
	this.section508Compliant = props[7];
	this.enableKeyboardNavigation = props[8];
	this.uniqueID = props[9];

	// Calls the handler of the event as handler(oWeekView, oEvent, arg); false when it cancels.
	this.fireEvent = function (name, arg)
	{
		var handler = window[events[name]], oEvent = { cancel: false };
		if (typeof handler == "function")
			handler(view, oEvent, arg);
		return !oEvent.cancel;
	};

	this.navigate = function (next)
	{
		if (view.fireEvent(next ? "navigatenext" : "navigateprevious", 7))
			__doPostBack(view.uniqueID, next ? "Next" : "Prev");
	};

	this.getDays = function ()
	{
		return Array.prototype.slice.call(view.element.querySelectorAll("[data-date]")).sort(function (a, b)
		{
			return a.getAttribute("data-date") < b.getAttribute("data-date") ? -1 : 1;
		});
	};

	// Makes the day active and writes its date into the post data field, read on the next postback.
	this.setActiveDay = function (day)
	{
		view.getDays().forEach(function (cell) { cell.classList.remove("igwv_ActiveDay"); });
		day.classList.add("igwv_ActiveDay");
		document.getElementById(id + "_data").value = day.getAttribute("data-date");
	};

	["click", "dblclick", "mousedown", "mouseup"].forEach(function (name)
	{
		view.element.addEventListener(name, function (e)
		{
			if (!view.fireEvent(name, e.target) || name != "click")
				return;
			var button = e.target.closest("[data-nav]"), day = e.target.closest("[data-date]");
			if (button)
				view.navigate(button.getAttribute("data-nav") == "Next");
			else if (day)
				view.setActiveDay(day);
		});
	});

	// The left and right arrows move the active day; past the week's edge they navigate.
	if (this.enableKeyboardNavigation)
	{
		this.element.tabIndex = 0;
		this.element.addEventListener("keydown", function (e)
		{
			var step = e.keyCode == 37 ? -1 : e.keyCode == 39 ? 1 : 0;
			if (step == 0)
				return;
			var days = view.getDays(), index = days.indexOf(view.element.querySelector(".igwv_ActiveDay")) + step;
			if (index < 0 || index >= days.length)
				view.navigate(step > 0);
			else
				view.setActiveDay(days[index]);
			e.preventDefault();
		});
	}

	this.fireEvent("initialize");
}
