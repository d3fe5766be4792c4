// Stand-ins for the browser scripts the client calls: the Metronic theme's widget initialisers,
// Twitter's widgets script and Reamaze's embed script. None is served here; each is a plain function
// that records its call by name in window.standInCalls, so a test can see that the page made it.
window.standInCalls = [];

function standIn(name) {
    return function () { window.standInCalls.push(name); };
}

window.KTDrawer = { init: standIn('KTDrawer.init') };
window.KTScroll = { init: standIn('KTScroll.init') };
window.KTToggle = { init: standIn('KTToggle.init') };
window.KTMenu = { init: standIn('KTMenu.init') };
window.KTLayoutAside = { init: standIn('KTLayoutAside.init') };
window.KTApp = { initSelect2: standIn('KTApp.initSelect2') };
window.twttr = { widgets: { load: standIn('twttr.widgets.load') } };
window.Reamaze = { reload: standIn('Reamaze.reload') };
