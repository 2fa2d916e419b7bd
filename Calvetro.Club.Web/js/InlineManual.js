// Stand-in for the loader of the third-party product tour, which is not part of this project.
// Master/Index runs this file in the browser after sign-in; the real loader would start the tour.
